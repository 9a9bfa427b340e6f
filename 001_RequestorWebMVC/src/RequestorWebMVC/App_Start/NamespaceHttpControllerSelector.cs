/*
 * Picks a Web API controller by pairing the route's controller value with a namespace segment, so
 * two controllers with one class name can both be reached. A lazily built dictionary, shared by
 * SelectController and GetControllerMapping, maps "segment.name" keys to descriptors. It is filled
 * from the configuration's assembly and controller-type resolvers the first time either method
 * reads it. SelectController answers 404 for a missing route or controller value, and a 404 with a
 * message for an unknown key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Dispatcher;

namespace RequestorWebMVC.App_Start
{
    /// <summary>
    /// Web API controller selector that tells apart controllers of the same name in different
    /// namespaces (RequestorWebMVC.Controllers.API.TagsController and ...OData.TagsController):
    /// requests of the "api" route (area = "api") get the controller of the API namespace, the
    /// OData route the one of the OData namespace.
    /// </summary>
    public class NamespaceHttpControllerSelector : IHttpControllerSelector
    {
        private const string ControllerKey = "controller";
        private const string AreaKey = "area";
        private const string ApiNamespace = "API";
        private const string ODataNamespace = "OData";

        private readonly HttpConfiguration _configuration;
        private readonly Lazy<Dictionary<string, HttpControllerDescriptor>> _controllers;

        public NamespaceHttpControllerSelector(HttpConfiguration config)
        {
            _configuration = config;
            // The resolvers are not queried here; the first read of Value builds the dictionary,
            // and Lazy's default thread-safe mode builds it once even for concurrent first
            // requests.
            _controllers = new Lazy<Dictionary<string, HttpControllerDescriptor>>(InitializeControllerDictionary);
        }

        /// <summary>
        /// Key "{last namespace segment}.{controller name without suffix}", e.g. "API.Tags".
        /// </summary>
        private Dictionary<string, HttpControllerDescriptor> InitializeControllerDictionary()
        {
            // Case-insensitive keys let a route value such as "tags" match "API.Tags".
            var dictionary = new Dictionary<string, HttpControllerDescriptor>(StringComparer.OrdinalIgnoreCase);

            IAssembliesResolver assembliesResolver = _configuration.Services.GetAssembliesResolver();
            IHttpControllerTypeResolver controllersResolver = _configuration.Services.GetHttpControllerTypeResolver();
            ICollection<Type> controllerTypes = controllersResolver.GetControllerTypes(assembliesResolver);

            foreach (Type t in controllerTypes)
            {
                // Only the last namespace segment counts:
                // RequestorWebMVC.Controllers.OData.TagsController gives "OData", and a type with
                // no namespace gives an empty segment and a key such as ".Tags".
                var segments = (t.Namespace ?? string.Empty).Split('.');
                // Cuts the length of the "Controller" suffix off the end of the name, e.g.
                // TagsController becomes Tags.
                var controllerName = t.Name.Remove(t.Name.Length - DefaultHttpControllerSelector.ControllerSuffix.Length);
                var key = string.Format("{0}.{1}", segments[segments.Length - 1], controllerName);
                // When two types yield the same key, the first one the resolver returned is kept
                // and later ones are ignored.
                if (!dictionary.ContainsKey(key))
                {
                    dictionary[key] = new HttpControllerDescriptor(_configuration, t.Name, t);
                }
            }

            return dictionary;
        }

        public HttpControllerDescriptor SelectController(HttpRequestMessage request)
        {
            var routeData = request.GetRouteData();
            if (routeData == null)
            {
                throw new HttpResponseException(HttpStatusCode.NotFound);
            }

            object controllerName;
            if (!routeData.Values.TryGetValue(ControllerKey, out controllerName) || controllerName == null)
            {
                throw new HttpResponseException(HttpStatusCode.NotFound);
            }

            object area;
            // Only an area of "api", in any case, selects the API namespace; a missing area or any
            // other value falls to OData.
            var namespaceName = routeData.Values.TryGetValue(AreaKey, out area) && string.Equals(area as string, "api", StringComparison.OrdinalIgnoreCase)
                ? ApiNamespace
                : ODataNamespace;

            HttpControllerDescriptor controllerDescriptor;
            // E.g. controller "Tags" with area "api" looks up "API.Tags".
            if (_controllers.Value.TryGetValue(string.Format("{0}.{1}", namespaceName, controllerName), out controllerDescriptor))
            {
                return controllerDescriptor;
            }

            throw new HttpResponseException(request.CreateErrorResponse(HttpStatusCode.NotFound,
                string.Format("No controller named '{0}' was found.", controllerName)));
        }

        public IDictionary<string, HttpControllerDescriptor> GetControllerMapping()
        {
            // Returns the dictionary instance itself, building it first if needed.
            return _controllers.Value;
        }
    }
}
