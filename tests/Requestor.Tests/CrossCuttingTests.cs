using System.IO;
using Requestor.Application.Core.Config;
using Requestor.Domain.Model.Enumerations;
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
    }
}
