/*
 * Holds an uploaded file as public fields: name, content type, declared length, raw bytes.
 */
namespace RequestorApiDataStructures.DataStructures
{
	public class NewAttachment
	{
		public string FileName;
		public string ContentType;
		public int ContentLength;
		public byte[] Data;
	}
}
