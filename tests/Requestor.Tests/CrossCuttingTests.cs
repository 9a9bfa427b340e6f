using System.IO;
using Requestor.Application.Core.Config;
using Requestor.Domain.Model.Enumerations;
using RazorGenerator.Mvc;
using Xunit;

namespace Requestor.Tests
{
    // Sets RequestorConfig.loadedConfig, as ServicesTests and WebTests do: not run beside them.
    [Collection("RequestorConfig")]
    public class CrossCuttingTests
    {
        [Fact]
        public void RequestorConfig_NewSettingsAreWrittenAndReadBack()
        {
            RequestorConfig saved = RequestorConfig.loadedConfig;
            string savedFileName = RequestorConfig.configFileName;
            string file = Path.GetTempFileName();
            try
            {
                RequestorConfig.configFileName = file;
                Assert.True(new RequestorConfig { BaseUrl = "http://127.0.0.1/" }.Save());
                RequestorConfig.Load();
                Assert.Equal("http://127.0.0.1/", RequestorConfig.loadedConfig.BaseUrl);
                Assert.Equal(TicketMessagesOrderEnum.Ascending, RequestorConfig.loadedConfig.TicketMessagesOrder);
            }
            finally
            {
                RequestorConfig.configFileName = savedFileName;
                RequestorConfig.loadedConfig = saved;
                File.Delete(file);
            }
        }

        [Fact]
        public void PrecompiledMvcEngine_FindsACompiledViewWhereItsActionAsksForIt()
        {
            // CustomFields/Add and View/AllViews' "_TableViews": their attributes name ~/CustomFields/Add.cshtml and ~/Views/_TableViews.cshtml.
            var engine = new PrecompiledMvcEngine(typeof(ASP._Page_Views_CustomFields_Add_cshtml).Assembly);
            Assert.True(engine.Exists("~/Views/CustomFields/Add.cshtml"));
            Assert.True(engine.Exists("~/Views/View/_TableViews.cshtml"));
        }
    }
}
