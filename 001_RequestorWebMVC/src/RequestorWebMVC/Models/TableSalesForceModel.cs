/*
 * Holds Salesforce account, contact and lead records for a table view, along with maps from field
 * name to column header. The constructor starts the three record lists empty and copies the
 * Salesforce instance URL from the loaded external-services configuration. Creating an instance
 * therefore depends on that configuration already being loaded. It then fills AccountColumns,
 * ContactColumns and LeadColumns, keyed by field name, so a header can be looked up for any field
 * a row exposes. The keys and labels match the field lists in SettingsSalesForceModel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;

namespace RequestorWebMVC.Models
{
    public class TableSalesForceModel
    {
        public TableSalesForceModel()
        {

            // The record lists start empty, not null, so a view can loop over them and render no
            // rows before any data is assigned.
            Accounts = new List<AccountSalesForce>();

            Contacts = new List<ContactSalesForce>();

            Leads = new List<LeadSalesForce>();


            // Read once at construction from the static loadedConfig. A later config change does
            // not reach an existing instance, and a null loadedConfig or SalesForce section makes
            // the constructor throw.
            InstanceUrl = Requestor.Application.Core.Config.ExternalServicesConfig.loadedConfig.SalesForce.InstanceUrl;

            #region Account columns
            // Dictionary.Add throws ArgumentException on a duplicate key, so each field name may
            // appear only once per map or construction fails.
            AccountColumns = new Dictionary<string, string>();

            // Key is the field name and value the header, the reverse of SelectListItem's
            // Value/Text order in SettingsSalesForceModel; AccountColumns["Name"] yields "Account
            // Name".
            AccountColumns.Add("Name", "Account Name");
            AccountColumns.Add("Id", "Account ID");
            AccountColumns.Add("IsDeleted", "Deleted");
            AccountColumns.Add("MasterRecordId", "MasterRecordId");

            AccountColumns.Add("Type", "Account Type");
            AccountColumns.Add("ParentId", "Parent Account ID");

            AccountColumns.Add("BillingStreet", "Billing Street");
            AccountColumns.Add("BillingCity", "Billing City");
            AccountColumns.Add("BillingState", "Billing State/Province");
            AccountColumns.Add("BillingPostalCode", "Billing Zip/Postal Code");
            AccountColumns.Add("BillingCountry", "Billing Country");

            AccountColumns.Add("ShippingStreet", "Shipping Street");
            AccountColumns.Add("ShippingCity", "Shipping City");
            AccountColumns.Add("ShippingState", "Shipping State/Province");
            AccountColumns.Add("ShippingPostalCode", "Shipping Zip/Postal Code");
            AccountColumns.Add("ShippingCountry", "Shipping Country");

            AccountColumns.Add("Phone", "Account Phone");
            AccountColumns.Add("Website", "Website");
            AccountColumns.Add("Industry", "Industry");
            AccountColumns.Add("NumberOfEmployees", "Employees");
            AccountColumns.Add("Description", "Account Description");

            AccountColumns.Add("OwnerId", "OwnerId");
            AccountColumns.Add("CreatedDate", "Created Date");
            AccountColumns.Add("CreatedById", "Created By ID");
            AccountColumns.Add("LastModifiedDate", "Last Modified Date");
            AccountColumns.Add("LastModifiedById", "Last Modified By ID");
            AccountColumns.Add("SystemModstamp", "System Modstamp");
            // The header here is the raw field name, matching the label used for this field in
            // SettingsSalesForceModel.
            AccountColumns.Add("LastActivityDate", "LastActivityDate");


            #endregion

            #region Contact columns
            // Keys repeat those of AccountColumns, such as "Name" and "Phone", but each map is
            // separate, so they do not collide; ContactColumns["Phone"] yields "Business Phone".
            ContactColumns = new Dictionary<string, string>();


            ContactColumns.Add("Name", "Full Name");
            ContactColumns.Add("Id", "Contact ID");
            ContactColumns.Add("IsDeleted", "Deleted");
            ContactColumns.Add("MasterRecordId", "Master Record ID");
             
            ContactColumns.Add("AccountId", "Account ID");
            ContactColumns.Add("LastName", "Last Name");
            ContactColumns.Add("FirstName", "First Name");
            ContactColumns.Add("Salutation", "Salutation");
             

            ContactColumns.Add("MailingStreet", "Mailing Street");
            ContactColumns.Add("MailingCity", "Mailing City");
            ContactColumns.Add("MailingState", "Mailing State/Province");
            ContactColumns.Add("MailingPostalCode", "Mailing Zip/Postal Code");
            ContactColumns.Add("MailingCountry", "Mailing Country");

            ContactColumns.Add("Phone", "Business Phone");
            ContactColumns.Add("Fax", "Business Fax");
            ContactColumns.Add("MobilePhone", "Mobile Phone");
            ContactColumns.Add("ReportsToId", "Reports To ID");
            ContactColumns.Add("Email", "Email");
            ContactColumns.Add("Title", "Title");
            ContactColumns.Add("Department", "Department");

            ContactColumns.Add("OwnerId", "OwnerId");
            ContactColumns.Add("CreatedDate", "Created Date");
            ContactColumns.Add("CreatedById", "Created By ID");
            ContactColumns.Add("LastModifiedDate", "Last Modified Date");
            ContactColumns.Add("LastModifiedById", "Last Modified By ID");
            ContactColumns.Add("SystemModstamp", "System Modstamp");
            ContactColumns.Add("LastActivityDate", "Last Activity");

            // These headers cannot be derived from their keys, so each pair must match the entry
            // in SettingsSalesForceModel.ContactColumns by hand.
            ContactColumns.Add("LastCURequestDate", "Last Stay-in-Touch Request Date");
            ContactColumns.Add("LastCUUpdateDate", "Last Stay-in-Touch Save Date");

            ContactColumns.Add("EmailBouncedReason", "Email Bounced Reason");
            ContactColumns.Add("EmailBouncedDate", "Email Bounced Date");


            #endregion

            #region Lead columns
            // Lead address keys have no prefix ("Street", "State"), so LeadColumns["State"] yields
            // "State/Province".
            LeadColumns = new Dictionary<string, string>();


            LeadColumns.Add("Name", "Full Name");
            LeadColumns.Add("Id", "Lead ID");
            LeadColumns.Add("IsDeleted", "Deleted");
            LeadColumns.Add("MasterRecordId", "MasterRecordId");

            LeadColumns.Add("LastName", "Last Name");
            LeadColumns.Add("FirstName", "First Name");
            LeadColumns.Add("Salutation", "Salutation");
            LeadColumns.Add("Title", "Title");
            LeadColumns.Add("Company", "Company");
            LeadColumns.Add("Street", "Street");
            LeadColumns.Add("City", "City");
            LeadColumns.Add("State", "State/Province");
            LeadColumns.Add("PostalCode", "Zip/Postal Code");
            LeadColumns.Add("Country", "Country");
            LeadColumns.Add("Phone", "Phone");
            LeadColumns.Add("MobilePhone", "Mobile Phone");
            LeadColumns.Add("Email", "Email");
            LeadColumns.Add("Website", "Website");
            LeadColumns.Add("LeadSource", "Lead Source");
            LeadColumns.Add("Status", "Status");
            LeadColumns.Add("Industry", "Industry");
            LeadColumns.Add("Rating", "Rating");
            LeadColumns.Add("NumberOfEmployees", "Employees");
            LeadColumns.Add("OwnerId", "OwnerId");
            LeadColumns.Add("IsConverted", "IsConverted");
            LeadColumns.Add("ConvertedDate", "Converted Date");
            LeadColumns.Add("ConvertedAccountId", "Converted Account ID");
            LeadColumns.Add("ConvertedContactId", "Converted Contact ID");
            LeadColumns.Add("ConvertedOpportunityId", "Converted Opportunity ID");
            LeadColumns.Add("IsUnreadByOwner", "Unread By Owner");
            LeadColumns.Add("CreatedDate", "Created Date");
            LeadColumns.Add("CreatedById", "Created By ID");
            LeadColumns.Add("LastModifiedDate", "Last Modified Date");
            LeadColumns.Add("LastModifiedById", "Last Modified By ID");
            LeadColumns.Add("SystemModstamp", "System Modstamp");
            LeadColumns.Add("LastActivityDate", "Last Activity");

            LeadColumns.Add("EmailBouncedReason", "Email Bounced Reason");
            LeadColumns.Add("EmailBouncedDate", "Email Bounced Date");


            #endregion


        }

        /// <summary>
        /// Set by the constructor from configuration; the public setter lets a caller replace that
        /// value afterwards.
        /// </summary>
        public string InstanceUrl { get; set; }

        public List<AccountSalesForce> Accounts { get; set; }

        /// <summary>
        /// A public field rather than a property, so it is not bound from a posted form and only
        /// holds what the constructor or server code puts in it.
        /// </summary>
        public Dictionary<string,string> AccountColumns;

        public List<ContactSalesForce> Contacts { get; set; }

        /// <summary>
        /// A public field like AccountColumns, filled only by the constructor or by server code.
        /// </summary>
        public Dictionary<string, string> ContactColumns;

        public List<LeadSalesForce> Leads { get; set; }

        /// <summary>
        /// A public field like the other column maps; looking up a key that was never added throws
        /// KeyNotFoundException, so use TryGetValue for names that may be missing.
        /// </summary>
        public Dictionary<string, string> LeadColumns;

    }

}
