/*
 * Returns a user together with two flags: whether the account exists and whether it is in an
 * approval process. User is a reference and is read independently of the flags.
 */
using RequestorApiDataStructures.DataStructures;

namespace RequestorApiDataStructures.Results
{
    public class GetRequestorUserResult
    {
        public RequestorUser User { get; set; }
        public bool AccountExists { get; set; }
        public bool IsInApprovalProcess { get; set; }
    }
}
