// Stand-in for Microsoft.Owin.Host.SystemWeb: collects the middleware that Startup.Configuration
// adds and builds them into one pipeline.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Owin;
using Owin;

namespace Microsoft.Owin.Host.SystemWeb
{
    internal class AppBuilder : IAppBuilder
    {
        private readonly List<Tuple<Type, object[]>> _middleware = new List<Tuple<Type, object[]>>();

        public AppBuilder()
        {
            Properties = new Dictionary<string, object>(StringComparer.Ordinal);
        }

        public IDictionary<string, object> Properties { get; private set; }

        public IAppBuilder Use(object middleware, params object[] args)
        {
            var type = middleware as Type;
            if (type == null || !typeof(OwinMiddleware).IsAssignableFrom(type))
            {
                throw new NotSupportedException("Only OwinMiddleware types can be added: " + middleware);
            }
            _middleware.Add(Tuple.Create(type, args ?? new object[0]));
            return this;
        }

        /// <summary>
        /// Each middleware is made with the one after it; the last one hands on to the end, which
        /// marks the request as not answered so that ASP.NET goes on with it.
        /// </summary>
        public OwinMiddleware Build()
        {
            OwinMiddleware next = new PassThrough();
            for (int i = _middleware.Count - 1; i >= 0; i--)
            {
                var args = new object[] { next }.Concat(_middleware[i].Item2).ToArray();
                next = (OwinMiddleware)Activator.CreateInstance(_middleware[i].Item1, args);
            }
            return next;
        }

        internal class PassThrough : OwinMiddleware
        {
            public const string ReachedKey = "Microsoft.Owin.Host.SystemWeb.PassThrough";

            public PassThrough() : base(null)
            {
            }

            public override Task Invoke(IOwinContext context)
            {
                context.Set(ReachedKey, true);
                return Task.FromResult(0);
            }
        }
    }
}
