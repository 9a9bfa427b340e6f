using System.Collections.Generic;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Models
{
    /// <summary>A knowledge base tag (flag) and the articles marked with it that the user can see.</summary>
    public class FlagModel
    {
        public string Name { get; set; }
        public List<KbArticle> Articles { get; set; }
    }
}
