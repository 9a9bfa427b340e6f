/*
 * Holds note text and the id of the customer it belongs to.
 */
namespace RequestorApiDataStructures.Posts
{
    public class AddCustomerNotePost
    {
        public string Text { get; set; }

        public int CustomerId { get; set; }
    }
}
