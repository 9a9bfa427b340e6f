/*
 * Acts as a Newtonsoft.Json converter that writes groupings of user sessions as one JSON object
 * keyed by group key instead of as an array. It is write-only: CanRead is false, so the serializer
 * does not call ReadJson.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Requestor.Application.Core.Users;
using Requestor.Domain.Model.Chat;

namespace Requestor.Application.Core.Hubs.Chat
{
    public class GroupingJsonConverter: JsonConverter
    {
        #region Overrides of JsonConverter
        public override bool CanConvert(Type objectType)
        {
            // This matches only the exact type IGrouping<string, object>.
            return objectType == typeof(IGrouping<string, object>);
        }

        public override bool CanRead => false;

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, 
                                        JsonSerializer serializer)
        {
            throw new NotImplementedException();
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var jtoken = JToken.FromObject(value);
            // A value that does not serialize to an array is written unchanged.
            if (jtoken.Type != JTokenType.Array)
                jtoken.WriteTo(writer);
            else
            {
                // The value is assumed to be a sequence of string-keyed groupings of user
                // sessions. Groups "a" and "b" become {"a":[...],"b":[...]}. JObject.Add throws on
                // a repeated key.
                var groupings = value as IEnumerable<IGrouping<string, IChatUserSession>>;
                var jobject = new JObject();

                foreach (var group in groupings)
                    jobject.Add(new JProperty(group.Key, JArray.FromObject((object)group)));

                jobject.WriteTo(writer);
            }
        }
        #endregion
    }
}
