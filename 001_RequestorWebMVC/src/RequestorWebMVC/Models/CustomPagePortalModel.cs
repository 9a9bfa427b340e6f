/*
 * View model for configuring the custom portal page: title, subtitle, view type, new-button
 * behaviour and portal items, with separate settings for adding a new item and editing existing
 * ones. The constructor fills TicketTypes with one option for each TicketTypeEnum member.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Resources;
using Requestor.Application.Core;
using System.Web.Mvc;
using Requestor.Domain.Model.Enumerations;
using Requestor.Application.Core.Localization;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using static Requestor.Application.Core.Config.CustomPagesConfig;



namespace RequestorWebMVC.Models
{
    public class CustomPagePortalModel
    {
        public CustomPagePortalModel()
        {
            TicketTypes = new List<SelectListItem>();
            // Each option's Value is the member's numeric value as a string, so a member equal to
            // 2 gives "2", and its Text is the localized name.
            foreach (TicketTypeEnum item in Enum.GetValues(typeof(TicketTypeEnum)))
            {
                TicketTypes.Add(new SelectListItem()
                {
                    Text = Languages.GetText(item),
                    Value = ((int)item).ToString()
                });
            }
        }

        public bool PortalOn { get; set; }
        public List<SelectListItem> TicketTypes; 

        public string Title { get; set; }

        public string Subtitle { get; set; }

        public PortalConfig.PortalViewTypeEnum PortalViewType { get; set; }



        //settings during add new portalitem
        public PortalConfig.NewButtonBehaviourEnum NewButtonBehaviour { get; set; }
        public TicketTypeEnum TicketTypeAdd { get; set; }
        public int ServiceTreeIdAdd{ get; set; }
        public List<int> PortalGroupsIdsAdd { get; set; }
        /// <summary>
        /// ServiceTree starts as an empty list. PortalGroups, PortalItems and RightBoxCustomText
        /// stay null until a caller sets them.
        /// </summary>
        public List<ServiceTreeDropDownListItem> ServiceTree = new List<ServiceTreeDropDownListItem>();
        
        /// <summary>
        /// Several members are public fields rather than properties, and MVC's default model binder
        /// fills only properties. These fields therefore are not set from posted form data.
        /// </summary>
        public List<SelectListItem> PortalGroups;


        public List<PortalItem> PortalItems;
        //settings during edit existing portalitem
        public List<TicketTypeEnum> TicketTypeEdit { get; set; }
        public List<int> ServiceTreeIdEdit { get; set; }
        /// <summary>
        /// Each element is itself a list of portal group ids, one list for each edited item.
        /// </summary>
        public List<List<int>> PortalGroupsIdsEdit { get; set; }

        public string RightBoxCustomText;
    }

    public class CustomPagePortalGroupsModel 
    {
        public List<PortalGroup> PortalGroups;
    }

}
