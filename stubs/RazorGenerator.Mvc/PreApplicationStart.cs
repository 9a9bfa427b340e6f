// Stand-in for RazorGenerator.Mvc's start-up (RazorGeneratorMvcStart): puts the engine of the compiled
// views first among the view engines and lets layouts, _ViewStart pages and RenderPage find them by
// virtual path. ASP.NET runs it before the application starts, for every assembly in bin/.
using System.Web;
using System.Web.Mvc;
using System.Web.WebPages;

[assembly: PreApplicationStartMethod(typeof(RazorGenerator.Mvc.PreApplicationStart), "Start")]

namespace RazorGenerator.Mvc
{
    public static class PreApplicationStart
    {
        public static void Start()
        {
            var engine = new PrecompiledMvcEngine();
            ViewEngines.Engines.Insert(0, engine);
            VirtualPathFactoryManager.RegisterVirtualPathFactory(engine);
        }
    }
}
