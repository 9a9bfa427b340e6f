/*
 * Two plain data holders: a chosen category with an optional category item, and Galsabex package
 * details with error and field-visibility flags.
 */
namespace RequestorWebMVC.Models
{
    public class SetCategoryTicketModel
    {
        public int CategoryId { get; set; }
        /// <summary>
        /// Null means no item within the category is chosen.
        /// </summary>
        public int? CategoryItemId { get; set; }
    }

    public class GalsabexPackageModel
    {
        public int Id { get; set; }
        public string Number { get; set; }
        public bool ShowFields { get; set; }
        public bool Error { get; set; }
        public string ParcelNo { get; set; }
        public string Receiver { get; set; }
        public string Sender { get; set; }
        public string SenderDSW { get; set; }
        public string LastState { get; set; }
    }
}
