/*
 * Holds one admin setting: the toolbar button style for automatic ticket assignment, taken from an
 * enum nested in RequestorConfig.
 */
using Requestor.Application.Core.Config;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.DataTypes;
using Requestor.IoC;

namespace RequestorWebMVC.Areas.Admin.Models
{
    public class AutomaticTicketAssignmentSettingsModel
    {
        public RequestorConfig.AutomaticTicketAssignmentToolbarButtonStyleEnum AutomaticTicketAssignmentToolbarButtonStyle { get; set; }
    }
}
