/*
 * Describes a tag to create. Static is nullable, so it can be left unset. Type is a plain enum and
 * falls back to its default value when not given.
 */
using Requestor.Domain.Model.Enumerations;

namespace RequestorApiDataStructures.Posts
{
    public class CreateTagPost
    {
        public string Name { get; set; }

        public bool? Static { get; set; }

        public string Color { get; set; }

        public TagTypeEnum Type { get; set; }
    }
}
