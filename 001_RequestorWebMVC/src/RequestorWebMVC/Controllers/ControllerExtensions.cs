using System.IO;
using System.Web.Mvc;

namespace RequestorWebMVC.Controllers
{
    public static class ControllerExtensions
    {
        /// <summary>
        /// Renders a partial view with the given model to a string, e.g. to send its HTML back in a
        /// JSON answer.
        /// </summary>
        public static string RenderPartialViewToString(this Controller controller, string viewName, object model)
        {
            controller.ViewData.Model = model;
            using (var writer = new StringWriter())
            {
                ViewEngineResult viewResult = ViewEngines.Engines.FindPartialView(controller.ControllerContext, viewName);
                var viewContext = new ViewContext(controller.ControllerContext, viewResult.View, controller.ViewData, controller.TempData, writer);
                viewResult.View.Render(viewContext, writer);
                viewResult.ViewEngine.ReleaseView(controller.ControllerContext, viewResult.View);
                return writer.ToString();
            }
        }
    }
}
