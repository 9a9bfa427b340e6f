/*
 * Supplies the option lists for a ticket products dialog, users and product items, each list
 * starting empty.
 */
using Requestor.Domain.Model.Entities;
using RequestorWebMVC.Models.Extensions;
using System.Collections.Generic;
using System.Web;

namespace RequestorWebMVC.Models {
    public class TicketProductsDialogModel {

        public List<UsersAjaxSelect2SelectListItem> Users = new List<UsersAjaxSelect2SelectListItem>();

        public List<ExtendedSelectListItem> ProductItems = new List<ExtendedSelectListItem>();
    }
}
