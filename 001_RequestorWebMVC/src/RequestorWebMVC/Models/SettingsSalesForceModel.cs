/*
 * Builds three fixed lists of Salesforce fields, one each for accounts, contacts and leads, for a
 * settings view to offer as choices. The constructor fills AccountColumns, ContactColumns and
 * LeadColumns with SelectListItem entries. Each entry's Value is a field name and its Text is the
 * label the user sees. The three Selected* lists are never set here, so they stay null until a
 * caller assigns them. The same field-name and label pairs appear as keys and values in
 * TableSalesForceModel's dictionaries. A field added or renamed in one model gets no matching
 * label in the other unless both are edited.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;

namespace RequestorWebMVC.Models
{
    public class SettingsSalesForceModel
    {
        /// <summary>
        /// All three lists are rebuilt from the same literals on every construction, so each
        /// instance gets its own lists and a change to one instance's lists leaves the others
        /// untouched.
        /// </summary>
        public SettingsSalesForceModel()
        {

            #region Account columns
            // Entries are appended in the order written, which is the order a list-driven control
            // renders them. List<T> accepts duplicates, so a repeated Add would show the same
            // field twice rather than fail.
            AccountColumns = new List<SelectListItem>();
             
            // Value is the field name, for example "Name", and Text is the label, for example
            // "Account Name". Only Value is what a posted selection would carry back, so renaming
            // a label is harmless but changing a Value changes which field is meant.
            AccountColumns.Add(new SelectListItem() { Text = "Account Name", Value = "Name" });
            AccountColumns.Add(new SelectListItem() { Text = "Account ID", Value = "Id" });
            AccountColumns.Add(new SelectListItem() { Text = "Deleted", Value = "IsDeleted" });
            AccountColumns.Add(new SelectListItem() { Text = "MasterRecordId", Value = "MasterRecordId" });

            AccountColumns.Add(new SelectListItem() { Text = "Account Type", Value = "Type" });
            AccountColumns.Add(new SelectListItem() { Text = "Parent Account ID", Value = "ParentId" });

            // The billing block and the shipping block use the same five field names apart from
            // their prefix. A new address part has to be added to both blocks to keep them
            // parallel.
            AccountColumns.Add(new SelectListItem() { Text = "Billing Street", Value = "BillingStreet" });
            AccountColumns.Add(new SelectListItem() { Text = "Billing City", Value = "BillingCity" });
            AccountColumns.Add(new SelectListItem() { Text = "Billing State/Province", Value = "BillingState" });
            AccountColumns.Add(new SelectListItem() { Text = "Billing Zip/Postal Code", Value = "BillingPostalCode" });
            AccountColumns.Add(new SelectListItem() { Text = "Billing Country", Value = "BillingCountry" });

            AccountColumns.Add(new SelectListItem() { Text = "Shipping Street", Value = "ShippingStreet" });
            AccountColumns.Add(new SelectListItem() { Text = "Shipping City", Value = "ShippingCity" });
            AccountColumns.Add(new SelectListItem() { Text = "Shipping State/Province", Value = "ShippingState" });
            AccountColumns.Add(new SelectListItem() { Text = "Shipping Zip/Postal Code", Value = "ShippingPostalCode" });
            AccountColumns.Add(new SelectListItem() { Text = "Shipping Country", Value = "ShippingCountry" });

            AccountColumns.Add(new SelectListItem() { Text = "Account Phone", Value = "Phone" });
            AccountColumns.Add(new SelectListItem() { Text = "Website", Value = "Website" });
            AccountColumns.Add(new SelectListItem() { Text = "Industry", Value = "Industry" });
            AccountColumns.Add(new SelectListItem() { Text = "Employees", Value = "NumberOfEmployees" });
            AccountColumns.Add(new SelectListItem() { Text = "Account Description", Value = "Description" });

            // Where Text equals Value, as in "OwnerId", the user sees the raw field name because
            // no separate label was given.
            AccountColumns.Add(new SelectListItem() { Text = "OwnerId", Value = "OwnerId" });
            AccountColumns.Add(new SelectListItem() { Text = "Created Date", Value = "CreatedDate" });
            AccountColumns.Add(new SelectListItem() { Text = "Created By ID", Value = "CreatedById" });
            AccountColumns.Add(new SelectListItem() { Text = "Last Modified Date", Value = "LastModifiedDate" });
            AccountColumns.Add(new SelectListItem() { Text = "Last Modified By ID", Value = "LastModifiedById" });
            AccountColumns.Add(new SelectListItem() { Text = "System Modstamp", Value = "SystemModstamp" });
            AccountColumns.Add(new SelectListItem() { Text = "LastActivityDate", Value = "LastActivityDate" });


            #endregion

            #region Contact columns
            // Several Values, such as "Name", "Id" and "Phone", also occur in AccountColumns, but
            // each list is separate. The same Value here carries its own label: "Phone" shows as
            // "Business Phone" here but "Account Phone" for accounts.
            ContactColumns = new List<SelectListItem>();


            ContactColumns.Add(new SelectListItem() { Text = "Full Name", Value = "Name" });
            ContactColumns.Add(new SelectListItem() { Text = "Contact ID", Value = "Id" });
            ContactColumns.Add(new SelectListItem() { Text = "Deleted", Value = "IsDeleted" });
            ContactColumns.Add(new SelectListItem() { Text = "Master Record ID", Value = "MasterRecordId" });

            // "AccountId" links the contact to an account; it is a different field from the
            // account list's "Id", although both are labelled "Account ID".
            ContactColumns.Add(new SelectListItem() { Text = "Account ID", Value = "AccountId" });
            ContactColumns.Add(new SelectListItem() { Text = "Last Name", Value = "LastName" });
            ContactColumns.Add(new SelectListItem() { Text = "First Name", Value = "FirstName" });
            ContactColumns.Add(new SelectListItem() { Text = "Salutation", Value = "Salutation" });


            ContactColumns.Add(new SelectListItem() { Text = "Mailing Street", Value = "MailingStreet" });
            ContactColumns.Add(new SelectListItem() { Text = "Mailing City", Value = "MailingCity" });
            ContactColumns.Add(new SelectListItem() { Text = "Mailing State/Province", Value = "MailingState" });
            ContactColumns.Add(new SelectListItem() { Text = "Mailing Zip/Postal Code", Value = "MailingPostalCode" });
            ContactColumns.Add(new SelectListItem() { Text = "Mailing Country", Value = "MailingCountry" });

            ContactColumns.Add(new SelectListItem() { Text = "Business Phone", Value = "Phone" });
            ContactColumns.Add(new SelectListItem() { Text = "Business Fax", Value = "Fax" });
            ContactColumns.Add(new SelectListItem() { Text = "Mobile Phone", Value = "MobilePhone" });
            ContactColumns.Add(new SelectListItem() { Text = "Reports To ID", Value = "ReportsToId" });
            ContactColumns.Add(new SelectListItem() { Text = "Email", Value = "Email" });
            ContactColumns.Add(new SelectListItem() { Text = "Title", Value = "Title" });
            ContactColumns.Add(new SelectListItem() { Text = "Department", Value = "Department" });

            ContactColumns.Add(new SelectListItem() { Text = "OwnerId", Value = "OwnerId" });
            ContactColumns.Add(new SelectListItem() { Text = "Created Date", Value = "CreatedDate" });
            ContactColumns.Add(new SelectListItem() { Text = "Created By ID", Value = "CreatedById" });
            ContactColumns.Add(new SelectListItem() { Text = "Last Modified Date", Value = "LastModifiedDate" });
            ContactColumns.Add(new SelectListItem() { Text = "Last Modified By ID", Value = "LastModifiedById" });
            ContactColumns.Add(new SelectListItem() { Text = "System Modstamp", Value = "SystemModstamp" });
            ContactColumns.Add(new SelectListItem() { Text = "Last Activity", Value = "LastActivityDate" });

            // These labels cannot be derived from their Values, so the Text has to be kept in step
            // by hand with the matching entry in TableSalesForceModel.ContactColumns.
            ContactColumns.Add(new SelectListItem() { Text = "Last Stay-in-Touch Request Date", Value = "LastCURequestDate" });
            ContactColumns.Add(new SelectListItem() { Text = "Last Stay-in-Touch Save Date", Value = "LastCUUpdateDate" });

            ContactColumns.Add(new SelectListItem() { Text = "Email Bounced Reason", Value = "EmailBouncedReason" });
            ContactColumns.Add(new SelectListItem() { Text = "Email Bounced Date", Value = "EmailBouncedDate" });


            #endregion

            #region Lead columns
            // Lead entries have their own address names ("Street", "City", "State", "PostalCode",
            // "Country") without the prefixes used in the account and contact lists.
            LeadColumns = new List<SelectListItem>();


            LeadColumns.Add(new SelectListItem() { Text = "Full Name", Value = "Name" });
            LeadColumns.Add(new SelectListItem() { Text = "Lead ID", Value = "Id" });
            LeadColumns.Add(new SelectListItem() { Text = "Deleted", Value = "IsDeleted" });
            LeadColumns.Add(new SelectListItem() { Text = "MasterRecordId", Value = "MasterRecordId" });

            LeadColumns.Add(new SelectListItem() { Text = "Last Name", Value = "LastName" });
            LeadColumns.Add(new SelectListItem() { Text = "First Name", Value = "FirstName" });
            LeadColumns.Add(new SelectListItem() { Text = "Salutation", Value = "Salutation" });
            LeadColumns.Add(new SelectListItem() { Text = "Title", Value = "Title" });
            LeadColumns.Add(new SelectListItem() { Text = "Company", Value = "Company" });
            LeadColumns.Add(new SelectListItem() { Text = "Street", Value = "Street" });
            LeadColumns.Add(new SelectListItem() { Text = "City", Value = "City" });
            LeadColumns.Add(new SelectListItem() { Text = "State/Province", Value = "State" });
            LeadColumns.Add(new SelectListItem() { Text = "Zip/Postal Code", Value = "PostalCode" });
            LeadColumns.Add(new SelectListItem() { Text = "Country", Value = "Country" });
            LeadColumns.Add(new SelectListItem() { Text = "Phone", Value = "Phone" });
            LeadColumns.Add(new SelectListItem() { Text = "Mobile Phone", Value = "MobilePhone" });
            LeadColumns.Add(new SelectListItem() { Text = "Email", Value = "Email" });
            LeadColumns.Add(new SelectListItem() { Text = "Website", Value = "Website" });
            LeadColumns.Add(new SelectListItem() { Text = "Lead Source", Value = "LeadSource" });
            LeadColumns.Add(new SelectListItem() { Text = "Status", Value = "Status" });
            LeadColumns.Add(new SelectListItem() { Text = "Industry", Value = "Industry" });
            LeadColumns.Add(new SelectListItem() { Text = "Rating", Value = "Rating" });
            LeadColumns.Add(new SelectListItem() { Text = "Employees", Value = "NumberOfEmployees" });
            LeadColumns.Add(new SelectListItem() { Text = "OwnerId", Value = "OwnerId" });
            // The converted-lead fields sit together, so a view showing the list in order shows
            // them as one group.
            LeadColumns.Add(new SelectListItem() { Text = "IsConverted", Value = "IsConverted" });
            LeadColumns.Add(new SelectListItem() { Text = "Converted Date", Value = "ConvertedDate" });
            LeadColumns.Add(new SelectListItem() { Text = "Converted Account ID", Value = "ConvertedAccountId" });
            LeadColumns.Add(new SelectListItem() { Text = "Converted Contact ID", Value = "ConvertedContactId" });
            LeadColumns.Add(new SelectListItem() { Text = "Converted Opportunity ID", Value = "ConvertedOpportunityId" });
            LeadColumns.Add(new SelectListItem() { Text = "Unread By Owner", Value = "IsUnreadByOwner" });
            LeadColumns.Add(new SelectListItem() { Text = "Created Date", Value = "CreatedDate" });
            LeadColumns.Add(new SelectListItem() { Text = "Created By ID", Value = "CreatedById" });
            LeadColumns.Add(new SelectListItem() { Text = "Last Modified Date", Value = "LastModifiedDate" });
            LeadColumns.Add(new SelectListItem() { Text = "Last Modified By ID", Value = "LastModifiedById" });
            LeadColumns.Add(new SelectListItem() { Text = "System Modstamp", Value = "SystemModstamp" });
            LeadColumns.Add(new SelectListItem() { Text = "Last Activity", Value = "LastActivityDate" });

            LeadColumns.Add(new SelectListItem() { Text = "Email Bounced Reason", Value = "EmailBouncedReason" });
            LeadColumns.Add(new SelectListItem() { Text = "Email Bounced Date", Value = "EmailBouncedDate" });


            #endregion


        }

        /// <summary>
        /// The public setter lets a caller replace the whole list, which discards the entries the
        /// constructor built.
        /// </summary>
        public List<SelectListItem> AccountColumns { get; set; }

        /// <summary>
        /// The constructor never assigns this list, so it is null on a new instance and any reader
        /// must check for null before enumerating it.
        /// </summary>
        public List<string> SelectedAccountColumns { get; set; }


        /// <summary>
        /// Filled by the constructor in the Contact columns region; as with AccountColumns,
        /// assigning a new list replaces those defaults.
        /// </summary>
        public List<SelectListItem> ContactColumns { get; set; }

        /// <summary>
        /// Starts null, like SelectedAccountColumns, because the constructor never sets it.
        /// </summary>
        public List<string> SelectedContactColumns { get; set; }


        /// <summary>
        /// Filled by the constructor in the Lead columns region and replaceable through the public
        /// setter.
        /// </summary>
        public List<SelectListItem> LeadColumns { get; set; }

        /// <summary>
        /// Starts null because the constructor never sets it, so it has to be checked before use.
        /// </summary>
        public List<string> SelectedLeadColumns { get; set; }
    }



}
