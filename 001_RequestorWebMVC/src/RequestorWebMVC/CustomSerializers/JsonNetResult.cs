/*
 * Writes the result's Data as indented JSON through Json.NET with default settings, always setting
 * the content type to application/json and applying ContentEncoding when one is given.
 */
using Newtonsoft.Json;
using System.Web.Mvc;

namespace RequestorWebMVC.CustomSerializers {
  public class JsonNetResult : JsonResult {
    public override void ExecuteResult(ControllerContext context) {
      var response = context.HttpContext.Response;
      response.ContentType = "application/json";
      if (ContentEncoding != null) {
        response.ContentEncoding = ContentEncoding;
      }
      // With null Data the body stays empty.
      if (Data != null) {
        var writer = new JsonTextWriter(response.Output) { Formatting = Newtonsoft.Json.Formatting.Indented };
        var serializer = JsonSerializer.Create(new JsonSerializerSettings());
        serializer.Serialize(writer, this.Data);
        writer.Flush();
      }
    }
  }
}
