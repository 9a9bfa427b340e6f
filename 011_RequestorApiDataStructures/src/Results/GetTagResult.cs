/*
 * Wraps the single TagData object returned for one tag.
 */
using RequestorApiDataStructures.DataStructures;

namespace RequestorApiDataStructures.Results
{
    public class GetTagResult
    {

        public TagData Tag { get; set; }
    }
}
