/*
 * Row models for chat profiles. One is a profile in the index list, with id, name, Enable and
 * IsInternal. The other is a row in a profile's automation table, with its order index and
 * disabled flag.
 */
using Requestor.Domain.Model.Enumerations;
using System.ComponentModel.DataAnnotations;

namespace RequestorWebMVC.Areas.Admin.Models
{
    public class ChatProfileIndexModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool Enable { get; set; }
        public bool IsInternal { get; set; }

    }

    public class ChatProfileAutomationTableModel
    {      
        public string Name { get; set; }
        public int Id { get; set; }
        public int Index { get; set; }
        public bool IsDisabled { get; set; }
    }
}
