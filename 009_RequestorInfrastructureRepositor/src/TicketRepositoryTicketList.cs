using Requestor.Domain.Model;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Enumerations;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Entity;

namespace Requestor.Infrastructure.Repository.EF
{
	#region Repository
	public partial class TicketRepository : GenericRepository<Ticket>
   , Domain.Repository.ITicketRepository
	{
		#region Ticket SQL View Functions

		/// <summary>
		/// Returns a query over the tickets this user may see, each with its unread flag, counts,
		/// time totals, products and categories; a null archived value keeps archived and active
		/// tickets alike.
		/// </summary>
		public IQueryable<TicketListResult> QueryWithServiceAndRights(string userProviderKey, bool isOperator, bool isSuperOperator, bool? archived, BaseTicketSetEnum baseTicketSet = BaseTicketSetEnum.SuperOperator)
		{
			var whereRights = WhereRights(userProviderKey, isOperator, isSuperOperator, baseTicketSet, true);

			// The rights filter runs before the projection, so the per-ticket counts are only
			// worked out for tickets the user can see.
			var qBaseTicketQuery = this.dbSet.AsNoTracking().Select(t => t).Where(whereRights);

			// Related tickets count every outgoing link, but incoming links only when RelationType
			// is TreeRelation. Private sticky notes count only for their owner, and public ones only for
			// operators. Attachments skip private messages, and embedded ones count only on
			// non-HTML messages.
			var results = qBaseTicketQuery.Select(t => new Domain.Model.DataTypes.TicketListResult()
			{
				ticket = t,
				unread = !t.TicketReads.Any(x => x.UserProviderKey == userProviderKey),
				userMessagesCount = t.TicketMessages.AsQueryable().OfType<TicketUserMessage>().Where(tum => tum.Deleted == false && tum.Private == false).Count(),
				attachmentsCount = t.TicketMessages.OfType<TicketUserMessage>().Where(x => x.Private == false).SelectMany(x => x.TicketUserMessageAttachments).Where(x => x.Embedded == false || x.TicketUserMessage.Html == false).Count(),
				relatedTicketsCount = this.context.TicketRelatedTickets.Where(trt => trt.TicketIdFrom == t.Id || (trt.TicketIdTo == t.Id && trt.RelationType == Domain.Model.Enumerations.TicketRelationTypeEnum.TreeRelation)).Count(),
				approval = t.TicketApprovals.Any(),
				stickyNotesCount = t.TicketStickyNotes.Where(wh => (wh.IsPrivate && wh.UserProviderKey == userProviderKey) || !wh.IsPrivate && isOperator).Count(),
				trackTimeSumInSeconds = t.TrackTimeRecords.Sum(x => x.DurationInSeconds),
				taskTrackTimeSumInSeconds = (long?)t.Tasks.Sum(x => x.TaskTrackTimeRecords.Sum(y => y.DurationInSeconds)),
				votesCount = t.TicketVotes.Count(),
				products = t.ProductItems.Select(s => s.Product).Select(s => new ProductForTicketListResult() { Id = s.Id, Name = s.Name, Color = s.Color, FontIcon = s.FontIcon, HasImage = s.Image != null }).Distinct().ToList(),
				productsCategories = t.ProductItems.Where(w => w.Product.ProductCategoryId.HasValue).Select(s => new ProductCategoryForTicketListResult() { Id = s.Product.ProductCategoryId, Name = s.Product.ProductCategory.Name, Color = s.Product.ProductCategory.Color }).Distinct().ToList()
			});

			//FILTER ARCHIVED
			if (archived.HasValue)
				results = results.Where(x => x.ticket.Archived == archived);

			// Nothing has run yet, so callers can still add filters or paging.
			return results;
		}

		#endregion
	}
	#endregion
}
