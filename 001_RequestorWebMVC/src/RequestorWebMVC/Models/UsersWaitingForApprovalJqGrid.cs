namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Model of the grid of self-registered users waiting for an administrator's approval
    /// (Account/Approve); the grid loads its rows from ApproveData.
    /// </summary>
    public class UsersWaitingForApprovalJqGrid
    {
    }
}
