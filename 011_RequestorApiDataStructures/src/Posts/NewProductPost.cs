/*
 * Describes a product: name, description, optional category, code, disabled flag, image bytes,
 * font icon and color. EditProductPost inherits all of these.
 */
namespace RequestorApiDataStructures.Posts
{
    public class NewProductPost
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public int? ProductCategoryId { get; set; }

        public string Code { get; set; }

        public bool IsDisabled { get; set; }

        public byte[] Image { get; set; }

        public string FontIcon { get; set; }

        public string Color { get; set; }
    }
}
