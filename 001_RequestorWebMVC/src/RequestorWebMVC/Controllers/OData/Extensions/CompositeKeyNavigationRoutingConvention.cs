using System.Linq;
using System.Web.Http.Controllers;
using Microsoft.AspNet.OData.Routing;
using Microsoft.AspNet.OData.Routing.Conventions;
using Microsoft.OData;
using KeySegment = Microsoft.OData.UriParser.KeySegment;

namespace RequestorWebMVC.Controllers.OData.Extensions
{
    /// <summary>
    /// Splits a composite key such as (a=1,b=2) into separate route values, so navigation actions
    /// can bind each key part as its own parameter.
    /// </summary>
    public class CompositeKeyNavigationRoutingConvention : NavigationRoutingConvention
    {
        public override string SelectAction(ODataPath odataPath, HttpControllerContext controllerContext, ILookup<string, HttpActionDescriptor> actionMap)
        {
            var selection = base.SelectAction(odataPath, controllerContext, actionMap);
            if (null != selection)
            {
                var dictionary = controllerContext.RouteData.Values;
                // The key segment of the path holds one value per key part; a single key is the "key" route value.
                var keySegment = odataPath.Segments.OfType<KeySegment>().FirstOrDefault();
                if (null != keySegment && keySegment.Keys.Count() > 1)
                {
                    foreach (var pair in keySegment.Keys)
                    {
                        // Add throws if the route data already holds that name.
                        dictionary.Add(pair.Key, ODataUriUtils.ConvertToUriLiteral(pair.Value, ODataVersion.V4));
                    }
                }
            }
            return selection;
        }
    }
}
