// Stand-in for Microsoft.Owin.Host.SystemWeb: runs the OWIN startup inside System.Web. At the
// application's start it finds the Startup class (the class "Startup" in the root namespace of an
// application assembly, with Configuration(IAppBuilder)), calls Configuration once, and then runs
// the middleware it added on each request, once its handler is mapped and before its session state
// is acquired, so a long-running answer (a SignalR poll or stream) holds no session lock. A request
// that a middleware answers ends there; the others go on to MVC and Web API.
using System;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Web.Compilation;
using Microsoft.Owin;
using Owin;

[assembly: PreApplicationStartMethod(typeof(Microsoft.Owin.Host.SystemWeb.PreApplicationStart), "Initialize")]

namespace Microsoft.Owin.Host.SystemWeb
{
    public static class PreApplicationStart
    {
        public static void Initialize()
        {
            HttpApplication.RegisterModule(typeof(OwinHttpModule));
        }
    }

    public sealed class OwinHttpModule : IHttpModule
    {
        private static readonly object _startLock = new object();
        private static OwinMiddleware _pipeline;
        private static readonly CancellationTokenSource _appDisposing = new CancellationTokenSource();

        public void Init(HttpApplication context)
        {
            EnsureStarted();
            if (_pipeline != null)
            {
                context.PostMapRequestHandler += (sender, e) => InvokeAsync((HttpApplication)sender).GetAwaiter().GetResult();
            }
        }

        public void Dispose()
        {
        }

        private static void EnsureStarted()
        {
            lock (_startLock)
            {
                if (_pipeline != null)
                {
                    return;
                }
                foreach (Assembly assembly in BuildManager.GetReferencedAssemblies())
                {
                    var startupType = assembly.GetType(assembly.GetName().Name + ".Startup", false);
                    var configuration = startupType == null ? null : startupType.GetMethod("Configuration", new[] { typeof(IAppBuilder) });
                    if (configuration == null)
                    {
                        continue;
                    }
                    var builder = new AppBuilder();
                    builder.Properties["host.AppName"] = HttpRuntime.AppDomainAppId;
                    builder.Properties["host.OnAppDisposing"] = _appDisposing.Token;
                    configuration.Invoke(configuration.IsStatic ? null : Activator.CreateInstance(startupType), new object[] { builder });
                    _pipeline = builder.Build();
                    System.Diagnostics.Trace.WriteLine("Microsoft.Owin.Host.SystemWeb: " + startupType.FullName + ".Configuration called");
                    return;
                }
            }
        }

        private static async Task InvokeAsync(HttpApplication application)
        {
            var httpContext = application.Context;
            var environment = new OwinEnvironment(httpContext);
            var owinContext = new OwinContext(environment);
            await _pipeline.Invoke(owinContext);
            if (!owinContext.Get<bool>(AppBuilder.PassThrough.ReachedKey))
            {
                // Answered by a middleware: its status and headers go out with what it wrote, and
                // no handler runs after it. The request goes on through the pipeline's later events
                // (not CompleteRequest), and the handler that stands in requires no session state,
                // so none is acquired for it.
                environment.ResponseBody.SendHeaders();
                httpContext.Handler = new AnsweredHandler();
            }
        }

        /// <summary>
        /// Stands in for the handler of a request that the OWIN middleware has answered.
        /// </summary>
        private class AnsweredHandler : IHttpHandler
        {
            public bool IsReusable
            {
                get { return true; }
            }

            public void ProcessRequest(HttpContext context)
            {
            }
        }
    }
}
