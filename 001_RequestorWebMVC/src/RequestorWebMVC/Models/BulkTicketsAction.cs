/*
 * Twelve actions with no explicit values, so they run from Merge = 0 to UnmarkAsSpam = 11, and
 * reordering the members renumbers them.
 */
using System.Web;
using Requestor.Domain.Enumerations;
using System.Web.Mvc;
using System.Linq.Expressions;

namespace RequestorWebMVC.Models
{
    #region BulkTicketsModel

    public enum BulkTicketsAction{Merge, Close, Delete, AssignSolver, TakeFromQueue, Archive, Unarchive, ChangeSubmitter, ChangeSolver, ChangeService, MarkAsSpam, UnmarkAsSpam}
    
    #endregion
}
