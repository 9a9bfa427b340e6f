/*
 * Describes a tag by id, name, color, static flag and tag type value.
 */
using Requestor.Domain.Model.Enumerations;

namespace RequestorApiDataStructures.DataStructures
{
	public class TagData
	{
		public int Id { get; set; }
		public string Name { get; set; }
		public bool Static { get; set; }
		public string Color { get; set; }
		public TagTypeEnum Type { get; set; }
	}
}
