/*
 * Pairs a tag id with a customer id.
 */
namespace RequestorApiDataStructures.Posts
{
    public class CustomerTagPost
    {
        public int TagId { get; set; }

        public int CustomerId { get; set; }
    }
}
