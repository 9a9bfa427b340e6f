using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Areas.Admin.Models
{
    /// <summary>
    /// A department or a service as the service editor (Services/Edit) shows and posts its basics. Written from the
    /// editor's views (010 _Service: Id, IsDepartment, InheritsFromDepartment, RootDepartment) with the members
    /// the editor's pages use.
    /// </summary>
    public class ServiceModel
    {
        public int Id { get; set; }
        public int? ParentId { get; set; }
        public bool IsDepartment { get; set; }
        public bool InheritsFromDepartment { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool Disabled { get; set; }
        public Service RootDepartment { get; set; }
    }
}
