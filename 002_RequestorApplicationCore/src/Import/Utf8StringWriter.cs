/*
 * StringWriter that reports UTF-8 instead of its default UTF-16 encoding.
 */
using System.IO;
using System.Text;

namespace Requestor.Application.Core.Import
{
    public class Utf8StringWriter : StringWriter
    {
        /// <summary>
        /// XML writers read this property for the declaration, so output says utf-8, though the
        /// string held in memory is unchanged.
        /// </summary>
        public override Encoding Encoding
        {
            get { return Encoding.UTF8; }
        }
    }
}
