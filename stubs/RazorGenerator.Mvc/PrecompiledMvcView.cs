// Stand-in for RazorGenerator.Mvc (PrecompiledMvcView): renders one compiled view, with its
// _ViewStart pages and its layout (both found through the engine), the way MVC renders a Razor view.
using System;
using System.Collections.Generic;
using System.IO;
using System.Web.Mvc;
using System.Web.WebPages;

namespace RazorGenerator.Mvc
{
    public class PrecompiledMvcView : IView
    {
        private readonly Type _type;
        private readonly string _virtualPath;
        private readonly bool _runViewStartPages;
        private readonly IEnumerable<string> _viewStartFileExtensions;

        public PrecompiledMvcView(string virtualPath, Type type, bool runViewStartPages, IEnumerable<string> fileExtensions)
        {
            _type = type;
            _virtualPath = virtualPath;
            _runViewStartPages = runViewStartPages;
            _viewStartFileExtensions = fileExtensions;
        }

        public string VirtualPath
        {
            get { return _virtualPath; }
        }

        public void Render(ViewContext viewContext, TextWriter writer)
        {
            // The page is created with Activator.CreateInstance, so no view page activator or
            // dependency resolver takes part, unlike the library, which creates the page through
            // its view page activator.
            var webViewPage = Activator.CreateInstance(_type) as WebViewPage;
            if (webViewPage == null)
                throw new InvalidOperationException("The compiled view " + _virtualPath + " is no WebViewPage.");

            webViewPage.VirtualPath = _virtualPath;
            webViewPage.ViewContext = viewContext;
            webViewPage.ViewData = viewContext.ViewData;
            webViewPage.InitHelpers();

            WebPageRenderingBase startPage = null;
            if (_runViewStartPages)
                startPage = StartPage.GetStartPage(webViewPage, "_ViewStart", _viewStartFileExtensions);

            webViewPage.ExecutePageHierarchy(new WebPageContext(viewContext.HttpContext, webViewPage, null), writer, startPage);
        }
    }
}
