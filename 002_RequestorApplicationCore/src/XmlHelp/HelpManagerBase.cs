/*
 * Reads an XML file into an object of the requested type with XmlSerializer, opening it read-only
 * while still letting other readers open it.
 */
using System.IO;
using System.Xml.Serialization;

namespace Requestor.Application.Core.XmlHelp
{
    public static class HelpManagerBase
    {
        public static T GetFiles<T>(string file)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (var stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (var reader = new StreamReader(stream))
                {
                    // A missing file or a deserialization error propagates to the caller.
                    var x = (T) serializer.Deserialize(reader);
                    return x;
                }
            }
        }
    }
}
