namespace RequestorWebMVC.Models
{
    /// <summary>
    /// One Salesforce account (company) record as the SOQL query of ApplicationsController returns it: a property
    /// for each field that TableSalesForceModel.AccountColumns offers (only the selected fields are filled).
    /// The view reads them by name, so values are kept as the text Salesforce sends.
    /// </summary>
    public class AccountSalesForce
    {
        public string Name { get; set; }
        public string Id { get; set; }
        public string IsDeleted { get; set; }
        public string MasterRecordId { get; set; }
        public string Type { get; set; }
        public string ParentId { get; set; }
        public string BillingStreet { get; set; }
        public string BillingCity { get; set; }
        public string BillingState { get; set; }
        public string BillingPostalCode { get; set; }
        public string BillingCountry { get; set; }
        public string ShippingStreet { get; set; }
        public string ShippingCity { get; set; }
        public string ShippingState { get; set; }
        public string ShippingPostalCode { get; set; }
        public string ShippingCountry { get; set; }
        public string Phone { get; set; }
        public string Website { get; set; }
        public string Industry { get; set; }
        public string NumberOfEmployees { get; set; }
        public string Description { get; set; }
        public string OwnerId { get; set; }
        public string CreatedDate { get; set; }
        public string CreatedById { get; set; }
        public string LastModifiedDate { get; set; }
        public string LastModifiedById { get; set; }
        public string SystemModstamp { get; set; }
        public string LastActivityDate { get; set; }
    }

    /// <summary>
    /// One Salesforce contact (person) record as the SOQL query of ApplicationsController returns it: a property
    /// for each field that TableSalesForceModel.ContactColumns offers (only the selected fields are filled).
    /// The view reads them by name, so values are kept as the text Salesforce sends.
    /// </summary>
    public class ContactSalesForce
    {
        public string Name { get; set; }
        public string Id { get; set; }
        public string IsDeleted { get; set; }
        public string MasterRecordId { get; set; }
        public string AccountId { get; set; }
        public string LastName { get; set; }
        public string FirstName { get; set; }
        public string Salutation { get; set; }
        public string MailingStreet { get; set; }
        public string MailingCity { get; set; }
        public string MailingState { get; set; }
        public string MailingPostalCode { get; set; }
        public string MailingCountry { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public string MobilePhone { get; set; }
        public string ReportsToId { get; set; }
        public string Email { get; set; }
        public string Title { get; set; }
        public string Department { get; set; }
        public string OwnerId { get; set; }
        public string CreatedDate { get; set; }
        public string CreatedById { get; set; }
        public string LastModifiedDate { get; set; }
        public string LastModifiedById { get; set; }
        public string SystemModstamp { get; set; }
        public string LastActivityDate { get; set; }
        public string LastCURequestDate { get; set; }
        public string LastCUUpdateDate { get; set; }
        public string EmailBouncedReason { get; set; }
        public string EmailBouncedDate { get; set; }
    }

    /// <summary>
    /// One Salesforce lead record as the SOQL query of ApplicationsController returns it: a property
    /// for each field that TableSalesForceModel.LeadColumns offers (only the selected fields are filled).
    /// The view reads them by name, so values are kept as the text Salesforce sends.
    /// </summary>
    public class LeadSalesForce
    {
        public string Name { get; set; }
        public string Id { get; set; }
        public string IsDeleted { get; set; }
        public string MasterRecordId { get; set; }
        public string LastName { get; set; }
        public string FirstName { get; set; }
        public string Salutation { get; set; }
        public string Title { get; set; }
        public string Company { get; set; }
        public string Street { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string PostalCode { get; set; }
        public string Country { get; set; }
        public string Phone { get; set; }
        public string MobilePhone { get; set; }
        public string Email { get; set; }
        public string Website { get; set; }
        public string LeadSource { get; set; }
        public string Status { get; set; }
        public string Industry { get; set; }
        public string Rating { get; set; }
        public string NumberOfEmployees { get; set; }
        public string OwnerId { get; set; }
        public string IsConverted { get; set; }
        public string ConvertedDate { get; set; }
        public string ConvertedAccountId { get; set; }
        public string ConvertedContactId { get; set; }
        public string ConvertedOpportunityId { get; set; }
        public string IsUnreadByOwner { get; set; }
        public string CreatedDate { get; set; }
        public string CreatedById { get; set; }
        public string LastModifiedDate { get; set; }
        public string LastModifiedById { get; set; }
        public string SystemModstamp { get; set; }
        public string LastActivityDate { get; set; }
        public string EmailBouncedReason { get; set; }
        public string EmailBouncedDate { get; set; }
    }
}
