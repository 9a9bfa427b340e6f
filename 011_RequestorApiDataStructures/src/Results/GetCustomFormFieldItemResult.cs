namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// One choice of a select type custom form field.
    /// </summary>
    public class GetCustomFormFieldItemResult
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public int Index { get; set; }
        public bool Disabled { get; set; }

        /// <summary>
        /// Whether the choice is preselected.
        /// </summary>
        public bool DefaultValueBoolean { get; set; }
    }
}
