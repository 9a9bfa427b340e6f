// Stand-in for RazorGenerator.Mvc (PrecompiledMvcEngine): a view engine that serves the views compiled
// into assemblies by RazorGenerator, for views, partials, layouts and _ViewStart pages. A view is found
// by its [PageVirtualPath] attribute, or by the class name the generator gives the view of a
// path ("~/Views/Home/Index.cshtml" is class _Page_Views_Home_Index_cshtml).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Web.Compilation;
using System.Web.Mvc;
using System.Web.WebPages;

namespace RazorGenerator.Mvc
{
    public class PrecompiledMvcEngine : VirtualPathProviderViewEngine, IVirtualPathFactory
    {
        private readonly Func<IDictionary<string, Type>> _loadMappings;
        private IDictionary<string, Type> _mappings;

        /// <summary>Serves the compiled views of the given assemblies.</summary>
        public PrecompiledMvcEngine(params Assembly[] assemblies)
            : this(() => ReadMappings(assemblies))
        {
        }

        /// <summary>Serves the compiled views of every assembly of the application, read on first use.</summary>
        public PrecompiledMvcEngine()
            : this(() => ReadMappings(BuildManager.GetReferencedAssemblies().Cast<Assembly>()))
        {
        }

        private PrecompiledMvcEngine(Func<IDictionary<string, Type>> loadMappings)
        {
            _loadMappings = loadMappings;

            AreaViewLocationFormats = new[] { "~/Areas/{2}/Views/{1}/{0}.cshtml", "~/Areas/{2}/Views/Shared/{0}.cshtml" };
            AreaMasterLocationFormats = AreaViewLocationFormats;
            AreaPartialViewLocationFormats = AreaViewLocationFormats;
            ViewLocationFormats = new[] { "~/Views/{1}/{0}.cshtml", "~/Views/Shared/{0}.cshtml" };
            MasterLocationFormats = ViewLocationFormats;
            PartialViewLocationFormats = ViewLocationFormats;
            FileExtensions = new[] { "cshtml" };
        }

        /// <summary>Virtual path, or class name for pages without one (case-insensitive), to compiled page type.</summary>
        public IDictionary<string, Type> Mappings
        {
            get { return _mappings ?? (_mappings = _loadMappings()); }
        }

        private static IDictionary<string, Type> ReadMappings(IEnumerable<Assembly> assemblies)
        {
            var mappings = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
            foreach (var assembly in assemblies)
            {
                if (assembly.IsDynamic || assembly.GetName().Name.StartsWith("System.", StringComparison.Ordinal) || !assembly.GetReferencedAssemblies().Any(a => a.Name == "System.Web.WebPages" || a.Name == "System.Web.Mvc"))
                    continue;

                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray();
                }

                foreach (var type in types)
                {
                    try
                    {
                        if (!typeof(WebPageRenderingBase).IsAssignableFrom(type) || type.IsAbstract)
                            continue;
                    }
                    catch (TypeLoadException)
                    {
                        // A type whose fields need an assembly that is not there is no page.
                        continue;
                    }
                    var attribute = type.GetCustomAttributes(typeof(PageVirtualPathAttribute), false).Cast<PageVirtualPathAttribute>().FirstOrDefault();
                    // The first view found for a path is served; a view is also found under its class name,
                    // which names the path MVC asks for where the attribute names another.
                    foreach (var key in attribute != null ? new[] { attribute.VirtualPath, type.Name } : new[] { type.Name })
                        if (!mappings.ContainsKey(key))
                            mappings.Add(key, type);
                }
            }
            return mappings;
        }

        private static string Normalize(string virtualPath)
        {
            if (virtualPath.StartsWith("/", StringComparison.Ordinal))
                return "~" + virtualPath;
            return virtualPath;
        }

        /// <summary>The compiled page of a virtual path: by its attribute, else by its generated class name.</summary>
        private Type Find(string virtualPath)
        {
            if (virtualPath == null)
                return null;
            var path = Normalize(virtualPath);
            Type type;
            if (Mappings.TryGetValue(path, out type))
                return type;
            var className = "_Page_" + new string(path.TrimStart('~', '/').Select(c => Char.IsLetterOrDigit(c) ? c : '_').ToArray());
            return Mappings.TryGetValue(className, out type) ? type : null;
        }

        protected override bool FileExists(ControllerContext controllerContext, string virtualPath)
        {
            return Exists(virtualPath);
        }

        protected override IView CreatePartialView(ControllerContext controllerContext, string partialPath)
        {
            return new PrecompiledMvcView(partialPath, Find(partialPath), false, FileExtensions);
        }

        protected override IView CreateView(ControllerContext controllerContext, string viewPath, string masterPath)
        {
            return new PrecompiledMvcView(viewPath, Find(viewPath), true, FileExtensions);
        }

        /// <summary>Creates the page of a virtual path (layouts, _ViewStart and RenderPage calls).</summary>
        public object CreateInstance(string virtualPath)
        {
            var type = Find(virtualPath);
            return type == null ? null : Activator.CreateInstance(type);
        }

        public bool Exists(string virtualPath)
        {
            return Find(virtualPath) != null;
        }
    }
}
