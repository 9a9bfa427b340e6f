using System;
using System.Web.Mvc;
using System.Web.Routing;
using Requestor.IoC;

namespace RequestorWebMVC
{
    /// <summary>
    /// Builds the MVC controllers through IoCWorker, so a controller's constructor gets its services
    /// and repositories resolved. Set by Application_Start; finding the controller type by its name,
    /// area and namespaces stays with DefaultControllerFactory.
    /// </summary>
    public class IoCControllerFactory : DefaultControllerFactory
    {
        protected override IController GetControllerInstance(RequestContext requestContext, Type controllerType)
        {
            // No controller of that name: DefaultControllerFactory answers 404.
            if (controllerType == null)
            {
                return base.GetControllerInstance(requestContext, controllerType);
            }
            return (IController)IoCWorker.Resolve(controllerType);
        }
    }
}
