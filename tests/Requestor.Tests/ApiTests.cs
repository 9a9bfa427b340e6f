/*
 * Uses Json.NET to check that a customer result carries its time zone only as TimeZoneId, null
 * included. A user post takes TimeZoneId from JSON and writes no TimeZone member, even when its
 * input had one.
 */
using Newtonsoft.Json;
using RequestorApiDataStructures.Posts;
using RequestorApiDataStructures.Results;
using Xunit;

namespace Requestor.Tests
{
    public class ApiTests
    {
        [Fact]
        public void TimeZone_TravelsAsIdOnly()
        {
            string json = JsonConvert.SerializeObject(new GetCustomerResult { Id = 5, Name = "Acme", TimeZoneId = null });
            Assert.Contains("\"TimeZoneId\":null", json);
            Assert.DoesNotContain("\"TimeZone\":", json);

            var post = JsonConvert.DeserializeObject<CreateRequestorUserPost>("{\"UserName\":\"bob\",\"TimeZoneId\":\"UTC\",\"TimeZone\":{\"Id\":\"Bogus\"}}");
            Assert.Equal("UTC", post.TimeZoneId);
            Assert.DoesNotContain("\"TimeZone\":", JsonConvert.SerializeObject(post));
        }
    }
}
