namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// InsertProduct result
    /// </summary>
    public class InsertProductResult
    {
        /// <summary>
        /// Id assigned to the new product.
        /// </summary>
        public int Id { get; set; }
    }
}
