/*
 * A plain data holder for one product; every member is a public auto-property with no checks or
 * logic.
 */
namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// GetProduct result: one product.
    /// </summary>
    public class GetProductResult
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public bool IsDisabled { get; set; }
        /// <summary>
        /// Nullable, so a product may belong to no category.
        /// </summary>
        public int? ProductCategoryId { get; set; }
        public byte[] Image { get; set; }
        public string FontIcon { get; set; }
        public string Color { get; set; }
    }
}
