using System.Collections.Generic;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// The dialog that picks knowledge base articles for a ticket: the tree of the categories the
    /// user can see.
    /// </summary>
    public class DialogKnowledgeBaseForTicketModel
    {
        public List<KbCategory> CategoryTree { get; set; }
    }
}
