using System.Linq;
using System.Web.Http.Controllers;
using Microsoft.AspNet.OData.Routing;
using Microsoft.AspNet.OData.Routing.Conventions;

namespace RequestorWebMVC.Controllers.OData.Extensions
{
    /// <summary>
    /// Splits a composite key such as "a=1,b=2" into separate route values, so navigation actions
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
                object key;
                if (dictionary.TryGetValue(ODataRouteConstants.Key, out key))
                {
                    var pairs = ((string)key).Split(',');

                    foreach (var pair in pairs)
                    {
                        // Splitting at most once keeps '=' inside the value: "k=ab==" gives name
                        // "k" and value "ab==".
                        var nameAndValue = pair.Split(new[] { '=' }, 2); // value may end with =
                        if (nameAndValue.Length == 2)
                        {
                            // Add throws if the route data already holds that name.
                            dictionary.Add(nameAndValue[0].Trim(), nameAndValue[1].Trim());
                        }
                    }
                }
            }
            return selection;
        }
    }
}
