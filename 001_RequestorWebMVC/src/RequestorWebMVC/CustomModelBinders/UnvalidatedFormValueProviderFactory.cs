using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Web;
using System.Web.Mvc;
using Microsoft.Web.Infrastructure.DynamicValidationHelper;

namespace RequestorWebMVC.CustomModelBinders {
  /// <summary>
  /// The posted form for model binding, as MVC's FormValueProviderFactory gives it: each value is validated as it is
  /// read, and read unvalidated where the action opts out ([ValidateInput(false)]) or the property does ([AllowHtml]).
  /// Under Mono, Request.Unvalidated.Form is the form that Microsoft.Web.Infrastructure made validating, so the
  /// unvalidated values come from Microsoft.Web.Infrastructure's own copy.
  /// </summary>
  public class UnvalidatedFormValueProviderFactory : ValueProviderFactory {
    public override IValueProvider GetValueProvider(ControllerContext controllerContext) {
      Func<NameValueCollection> form, queryString;
      ValidationUtility.GetUnvalidatedCollections(HttpContext.Current, out form, out queryString);
      return new NameValueCollectionValueProvider(controllerContext.HttpContext.Request.Form, form(), CultureInfo.CurrentCulture);
    }
  }
}
