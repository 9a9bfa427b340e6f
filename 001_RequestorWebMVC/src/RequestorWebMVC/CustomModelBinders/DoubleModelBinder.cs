/*
 * Binds double values by parsing the posted text with the current thread culture, recording a
 * format error in model state and returning 0 when parsing fails.
 */
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace RequestorWebMVC.CustomModelBinders {
  public class DoubleModelBinder : IModelBinder {
    public object BindModel(ControllerContext controllerContext, ModelBindingContext bindingContext) {
      CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
      ValueProviderResult valueProviderResult = bindingContext.ValueProvider.GetValue(bindingContext.ModelName);

      string valueToConvert = valueProviderResult.ConvertTo(typeof(string)) as string; 
      var modelState = new ModelState { Value = valueProviderResult };
      double result;
      // NumberStyles.Any also accepts group separators, currency symbols and exponents, so under
      // de-DE the text "1.234,5" binds as 1234.5.
      if (double.TryParse(valueToConvert, NumberStyles.Any, culture, out result)) {
        return result;
      }
      modelState.Errors.Add("Value has wrong format.");

      bindingContext.ModelState.Add(bindingContext.ModelName, modelState);
      return result;
    }
  }
}
