/*
 * Extends the new-product shape with the product Id and a DeleteImage flag.
 */
namespace RequestorApiDataStructures.Posts
{
    public class EditProductPost : NewProductPost
    {
        public int Id { get; set; }

        public bool DeleteImage { get; set; }
    }
}
