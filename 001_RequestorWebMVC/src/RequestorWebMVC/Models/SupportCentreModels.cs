/*
 * Plain data holders for a support centre search page. They carry the search text, the page's
 * header, body and footer, and two result sets: one of SupportCentreArticle items and one of
 * KbArticle items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;
using Requestor.Application.Core;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Application.Security;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.IoC;
using Category = Requestor.Domain.Model.Entities.Category;
using Portal = Requestor.Domain.Model.Entities.Portal;
using TicketConditionFieldEnum = Requestor.Domain.Model.Enumerations.TicketConditionFieldEnum;
using TicketConditionSpecialValueEnum = Requestor.Domain.Model.Enumerations.TicketConditionSpecialValueEnum;

namespace RequestorWebMVC.Models
{
	public class SearchResultModel
	{
		public string SearchInput { get; set; }
		public BaseSupportCentreModel SupportCentreModel { get; set; }
		public SearchForArticlesPartialModel ArticlesSearchData { get; set; }
		public SearchForKbArticlesPartialModel KbArticlesSearchData { get; set; }
	}

	public class SearchForArticlesPartialModel
	{
		/// <summary>
		/// Each result set pairs its items with a total count and a Duration. These are public
		/// fields that are set directly, and TotalItems is not derived from Items here.
		/// </summary>
		public List<SupportCentreArticle> Items;
		public int TotalItems;
		public TimeSpan Duration;
	}

	public class SearchForKbArticlesPartialModel
	{
		public List<KbArticle> Items;
		public int TotalItems;
		public TimeSpan Duration;
	}

	public class BaseSupportCentreModel
	{
		public string Header { get; set; }
		public string Body { get; set; }
		public string Footer { get; set; }
	}
}
