// Stand-in for Owin (the OWIN startup interface): what Startup.Configuration receives to add
// middleware to the application's pipeline.
using System.Collections.Generic;

namespace Owin
{
    public interface IAppBuilder
    {
        /// <summary>
        /// Values shared by the host and the middleware (e.g. the default sign-in type).
        /// </summary>
        IDictionary<string, object> Properties { get; }

        /// <summary>
        /// Adds a middleware: a Microsoft.Owin.OwinMiddleware type, built with the next middleware
        /// followed by args.
        /// </summary>
        IAppBuilder Use(object middleware, params object[] args);
    }
}
