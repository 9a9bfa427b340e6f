namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// A value that can be chosen for a priority.
    /// </summary>
    public class PriorityValue
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Color { get; set; }

        /// <summary>
        /// Position of the value within its priority.
        /// </summary>
        public int Order { get; set; }
    }
}
