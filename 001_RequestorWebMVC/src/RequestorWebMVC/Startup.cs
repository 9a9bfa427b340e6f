using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using Microsoft.Owin;
using Owin;
using Requestor.Application.Core.Log;
using System.Net;

namespace RequestorWebMVC
{
	public partial class Startup
	{
		// Signal r hub error.
		// https://stackoverflow.com/a/11316113
		private class SignalrErrorHandler : HubPipelineModule
		{
			protected override void OnIncomingError(ExceptionContext exceptionContext, IHubIncomingInvokerContext invokerContext)
			{
				// Logs the error, then calls the base handler so SignalR's default error handling
				// still runs.
				Logs.AddErrorLog("SignalR event error", exceptionContext.Error);
				base.OnIncomingError(exceptionContext, invokerContext);
			}
		}

		public void Configuration(IAppBuilder app)
		{
			// Register our custom error handler
			GlobalHost.HubPipeline.AddModule(new SignalrErrorHandler());
			// SignalR keeps at most 100 messages in each message buffer.
			GlobalHost.Configuration.DefaultMessageBufferSize = 100;
#pragma warning disable CA1416 // disable plattform incompability warning. Caused by azure ad specific SignalR configuration section.

			// Any connection or hub wire up and configuration should go here
			app.MapSignalR();

			#region AzureAD_Config
			// Für den Login ist dies die einzige Programmstelle.
			ConfigureAuth(app);

#pragma warning disable SYSLIB0039 // Type or member is obsolete, but required for compability
			// Assignment replaces all other protocols, so this process's outgoing connections use
			// TLS 1.2 only.
			ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
#pragma warning restore SYSLIB0039 // Type or member is obsolete

		}
		#endregion
	}
}
