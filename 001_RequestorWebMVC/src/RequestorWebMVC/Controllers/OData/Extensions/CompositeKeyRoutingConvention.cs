using System.Linq;
using System.Web.Http.Controllers;
using Microsoft.AspNet.OData.Routing;
using Microsoft.AspNet.OData.Routing.Conventions;

namespace RequestorWebMVC.Controllers.OData.Extensions
{
    /// <summary>
    /// Splits a composite entity key such as "a=1,b=2" into separate route values, one per key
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
                if (dictionary.ContainsKey("key"))
                {
                    var keys = (dictionary["key"] as string)?.Split(',');
                    if (null == keys || !keys.Any()) return selection;
                    foreach (var p in keys)
                    {
                        // This splits on every '=', so a pair whose value contains '=' gives more
                        // than two parts and is skipped.
                        var parts = p?.Split('=');
                        if (null == parts || parts.Length != 2) continue;
                        var k = parts[0].Trim();
                        var v = parts[1].Trim();
                        // Add throws if that name is already a route value, for example "key" or a
                        // repeated part.
                        dictionary.Add(k, v);
                    }
                }
            }
            return selection;
        }
    }
}
