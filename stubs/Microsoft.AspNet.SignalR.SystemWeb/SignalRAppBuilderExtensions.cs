// Stand-in for Microsoft.AspNet.SignalR.SystemWeb: SignalR hosting under System.Web. MapSignalR
// answers the requests under /signalr with the hub dispatcher of the served
// Microsoft.AspNet.SignalR.Core, in the OWIN pipeline that Microsoft.Owin.Host.SystemWeb runs.
// The class stands in the global namespace: SignalR.Core's own MapSignalR (namespace Owin) takes
// the strong-named Owin.IAppBuilder, and an extension found in an outer scope is not looked at.
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Compilation;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hosting;
using Microsoft.AspNet.SignalR.Hubs;
using Microsoft.AspNet.SignalR.Infrastructure;
using Microsoft.AspNet.SignalR.Owin.Middleware;
using Microsoft.Owin;
using Owin;

public static class SignalRAppBuilderExtensions
{
    public static IAppBuilder MapSignalR(this IAppBuilder builder)
    {
        var configuration = new HubConfiguration();
        var resolver = configuration.Resolver;
        var protectedData = new DefaultProtectedData();
        resolver.Register(typeof(IProtectedData), () => protectedData);
        // Hubs are looked for in the application's assemblies (bin), loaded or not.
        var assemblyLocator = new EnumerableOfAssemblyLocator(BuildManager.GetReferencedAssemblies().Cast<Assembly>());
        resolver.Register(typeof(IAssemblyLocator), () => assemblyLocator);

        object appName, appDisposing;
        builder.Properties.TryGetValue("host.AppName", out appName);
        builder.Properties.TryGetValue("host.OnAppDisposing", out appDisposing);
        resolver.InitializeHost((appName as string) ?? "RequestorWebMVC", appDisposing is CancellationToken ? (CancellationToken)appDisposing : CancellationToken.None);

        var hubs = new HubDispatcherMiddleware(new NotFound(), configuration);
        return builder.Use(typeof(SignalRPathMiddleware), new PathString("/signalr"), hubs);
    }

    /// <summary>
    /// Sends the requests under the path to the hubs (the path moved into the request's base, as
    /// the hubs see it), the others on down the pipeline.
    /// </summary>
    private class SignalRPathMiddleware : OwinMiddleware
    {
        private readonly PathString _path;
        private readonly OwinMiddleware _hubs;

        public SignalRPathMiddleware(OwinMiddleware next, PathString path, OwinMiddleware hubs) : base(next)
        {
            _path = path;
            _hubs = hubs;
        }

        public override async Task Invoke(IOwinContext context)
        {
            PathString remaining;
            if (!context.Request.Path.StartsWithSegments(_path, out remaining))
            {
                await Next.Invoke(context);
                return;
            }
            var pathBase = context.Request.PathBase;
            context.Request.PathBase = pathBase.Add(_path);
            context.Request.Path = remaining;
            try
            {
                await _hubs.Invoke(context);
            }
            finally
            {
                context.Request.PathBase = pathBase;
                context.Request.Path = _path.Add(remaining);
            }
        }
    }

    /// <summary>
    /// The end of the /signalr branch: what the hubs don't answer is not found.
    /// </summary>
    private class NotFound : OwinMiddleware
    {
        public NotFound() : base(null)
        {
        }

        public override Task Invoke(IOwinContext context)
        {
            context.Response.StatusCode = 404;
            return Task.FromResult(0);
        }
    }
}
