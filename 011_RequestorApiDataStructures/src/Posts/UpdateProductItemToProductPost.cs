/*
 * Adds the product item Id to every field of AddProductItemToProductPost.
 */
namespace RequestorApiDataStructures.Posts
{
    public class UpdateProductItemToProductPost : AddProductItemToProductPost
    {
        public int Id { get; set; }
    }
}
