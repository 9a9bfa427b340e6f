/*
 * Holds the state of an inventory category picker for choosing configuration items on a ticket:
 * the category options, the chosen category, and whether several items may be picked or a pick is
 * required. SetInventoryCategoryId picks the service's default category for the given ticket type.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;

namespace RequestorWebMVC.Models {
    public class SelectConfigurationItemsModel {

        public int InventoryCategoryId { get; set; }

        public List<SelectListItem> InventoryCategories;

        public bool Multiple;

        public bool Required;

        /// <summary>
        /// Each of the four ticket types reads its own nullable default from the service and stores
        /// -1 when that default is unset. Any other type leaves InventoryCategoryId unchanged,
        /// which is 0 on a fresh instance. A null service throws for the four listed types.
        /// </summary>
        public void SetInventoryCategoryId(TicketTypeEnum ticketType, Service service) {

            switch (ticketType) {
                case TicketTypeEnum.Incident:
                    InventoryCategoryId = service.InventoryDefaultCategoryIdForIncidents.HasValue ? service.InventoryDefaultCategoryIdForIncidents.Value : -1;
                    break;
                case TicketTypeEnum.ServiceRequest:
                    InventoryCategoryId = service.InventoryDefaultCategoryIdForServiceRequests.HasValue ? service.InventoryDefaultCategoryIdForServiceRequests.Value : -1;
                    break;
                case TicketTypeEnum.Problem:
                    InventoryCategoryId = service.InventoryDefaultCategoryIdForProblems.HasValue ? service.InventoryDefaultCategoryIdForProblems.Value : -1;
                    break;
                case TicketTypeEnum.Change:
                    InventoryCategoryId = service.InventoryDefaultCategoryIdForChanges.HasValue ? service.InventoryDefaultCategoryIdForChanges.Value : -1;
                    break;
            }
        }
    }
}
