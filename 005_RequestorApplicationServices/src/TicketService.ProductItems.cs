/*
 * Links product items to a ticket after checking that the caller may use each one, and reads back
 * a ticket's product items with their product details. The write path loads the caller and the
 * ticket, checks every item, and then commits all new links through the unit of work in one save.
 */
using Requestor.Application.Core;
using Requestor.Application.Core.Tickets;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using Requestor.Domain.Repository;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Linq.Dynamic;
using LinqKit;
using System.Data.Entity;

namespace Requestor.Application.Services
{
    public partial class TicketService : ITicketService
    {
        public OperationMessage AddProductItem(int ticketId, List<int> productItemIds, string userProviderKey)
        {
            var member = MembershipR.GetUserByUserProviderKey(userProviderKey);
            // The member's operator flags go into the ticket lookup, and a null result leads to
            // the error at the end.
            var ticket = GetTicket(ticketId, userProviderKey, member.IsOperator, member.IsSuperOperator);

            if (ticket != null)
            {
                var productItems = new List<Domain.Model.Entities.ProductItem>();

                // Customer ids are gathered once, so the access check below compares against a
                // plain list for each item.
                var memberCustomerIds = member.Customers.Select(c => c.Id).ToList();

                foreach (var productItemId in productItemIds)
                {
                    var productItem = _productItemRepository.Get(productItemId);

                    // Operators pass for every item; anyone else must own the item or share its
                    // customer. For example, a non-operator with customers 3 and 5 may add an item
                    // of customer 5, but not an item that another user owns and that has no
                    // customer.
                    if (!member.IsOperator
                      &&
                      productItem.UserProviderKey != member.UserProviderKey
                      &&
                      (productItem.CustomerId == null || !memberCustomerIds.Contains(productItem.CustomerId.Value))
                    )
                    {
                        // This returns before anything is attached or saved, so the ticket stays
                        // unchanged even when earlier ids passed the check.
                        return new OperationMessage(String.Format("Access denied id: {0}.", productItemId), MessageType.Error);
                    }

                    // Items already on the ticket are skipped without being reported.
                    if (ticket.ProductItems.Any(a => a.Id == productItemId))
                        continue;

                    productItems.Add(productItem);
                }

                foreach (var productItem in productItems)
                {
                    // Opprett relasjon med ticket.
                    ticket.ProductItems.Add(productItem);
                }

                // One save commits all the new links together.
                _unitOfWork.SaveChanges();
                return new OperationMessage(MessageType.Success);
            }
            return new OperationMessage("The ticket doesn't exist.", MessageType.Error);
        }

        public List<TicketProductItemModel> ProductItemsForTicket(int ticketId)
        {
            // Runs as one projected query. Category name and colour are null when the product has
            // no category. Fields marked DoNotShowInTicket are left out, and the rest are ordered
            // by Index. Each field is paired with this item's data for it, or with null when there
            // is none.
            return _productItemRepository.Query().Where(w => w.Tickets.Any(a => a.Id == ticketId)).Select(s => new TicketProductItemModel
            {
                Description = s.Description,
                Name = s.Product.Name,
                Id = s.Id,
                ProductId = s.ProductId,
                CustomerId = s.CustomerId,
                UserProviderKey = s.UserProviderKey,
                ProductHasImage = s.Product.Image != null,
                ProductFontIcon = s.Product.FontIcon,
                ProductColor = s.Product.Color,
                ProductCategoryExists = s.Product.ProductCategoryId.HasValue,
                ProductCategoryName = s.Product.ProductCategoryId.HasValue ? s.Product.ProductCategory.Name : null,
                ProductCategoryColor = s.Product.ProductCategoryId.HasValue ? s.Product.ProductCategory.Color : null,
                ProductFields = s.Product.ProductFields.Where(w => !w.DoNotShowInTicket).OrderBy(o => o.Index).Select(pf => new TicketProductItemFieldWithDataModel
                {
                    CustomFieldTitle = pf.CustomFieldTitle,
                    CustomFieldType = pf.CustomFieldType,
                    FieldType = pf.FieldType,
                    ProductFieldData = pf.ProductFieldData.FirstOrDefault(f => f.ProductItemId == s.Id && f.ProductFieldId == pf.Id)
                }).ToList()
            }).ToList();
        }

        /// <summary>
        /// Holds one processed message: its HTML body, flags for HTML and sanitizing, a plain-text
        /// form and its attachment resources.
        /// </summary>
        private class ProcessMessageResult
        {
            public string BodyHtml;
            public bool IsHtml;
            public bool HtmlSanitized;
            public string PlainText;
            public List<Attachment> Resources;
        }
    }
}
