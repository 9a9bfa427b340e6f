/*
 * View data for one selectable item of a call field: its id, title, order index and new flag.
 */
using System;
using System.Web;

namespace RequestorWebMVC.Areas.Admin.Models
{
    public class CallFieldItemSettingsModel
    {
        public int Id { get; set; }
        public bool IsNew { get; set; }
        public string Title { get; set; }
        public int Index { get; set; }
    }
}
