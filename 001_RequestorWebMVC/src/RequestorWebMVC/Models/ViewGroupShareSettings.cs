using System.Collections.Generic;
using Requestor.Domain.Model.Enumerations;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Share settings of a view group as the share dialog posts them (ViewController.SetShareSettings).
    /// The member lists are read only when Type is ChoosedGroups.
    /// </summary>
    public class ViewGroupShareSettings
    {
        public int Id { get; set; }
        public ViewGroupShareTypeEnum Type { get; set; }
        public bool ShowOnDesktopDefaultValue { get; set; }
        public bool AdministratorsCanEdit { get; set; }

        public List<int> InternalGroups { get; set; }
        public List<int> OperatorGroups { get; set; }
        public List<int> Customers { get; set; }
        public List<int> CustomerGroups { get; set; }

        /// <summary>
        /// Users are shared by provider key.
        /// </summary>
        public List<string> Users { get; set; }
    }
}
