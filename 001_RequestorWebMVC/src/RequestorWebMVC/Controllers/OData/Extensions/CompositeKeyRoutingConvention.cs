using System.Linq;
using System.Web.Http.Controllers;
using Microsoft.AspNet.OData.Routing;
using Microsoft.AspNet.OData.Routing.Conventions;
using Microsoft.OData;
using KeySegment = Microsoft.OData.UriParser.KeySegment;

namespace RequestorWebMVC.Controllers.OData.Extensions
{
    /// <summary>
    /// Splits a composite entity key such as (a=1,b=2) into separate route values, one per key
    /// part, for action parameter binding.
    /// </summary>
    public class CompositeKeyRoutingConvention : EntityRoutingConvention
    {
        public override string SelectAction(ODataPath odataPath, HttpControllerContext controllerContext, ILookup<string, HttpActionDescriptor> actionMap)
        {
            var selection = base.SelectAction(odataPath, controllerContext, actionMap);
            if (null != selection)
            {
                var dictionary = controllerContext.RouteData.Values;
                // A composite key comes as the path's key segment with one value per key part (a single key is
                // the "key" route value already); each part becomes a route value of its own, in URI literal
                // form, which [FromODataUri] parses back to the parameter's type.
                var keySegment = odataPath.Segments.OfType<KeySegment>().FirstOrDefault();
                if (null == keySegment || keySegment.Keys.Count() < 2) return selection;
                foreach (var pair in keySegment.Keys)
                {
                    // Add throws if that name is already a route value, for example "key" or a
                    // repeated part.
                    dictionary.Add(pair.Key, ODataUriUtils.ConvertToUriLiteral(pair.Value, ODataVersion.V4));
                }
            }
            return selection;
        }
    }
}
