/*
 * Describes one priority by its id and its list of PriorityValue entries.
 */
using System.Collections.Generic;
using RequestorApiDataStructures.DataStructures;

namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// GetPriority result
    /// </summary>
    public partial class GetPriorityResult
    {
        public int Id { get; set; }
        
        public List<PriorityValue> PriorityValues { get; set; }

    }
}
