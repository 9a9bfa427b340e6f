namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// InsertCustomer result
    /// </summary>
    public partial class InsertCustomerResult
    {
        /// <summary>
        /// Id assigned to the new customer.
        /// </summary>
        public int Id { get; set; }

    }

   
}
