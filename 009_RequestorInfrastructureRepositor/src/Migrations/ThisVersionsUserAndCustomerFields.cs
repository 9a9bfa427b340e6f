/*
 * Brings the user and customer field tables to this version's field types and adds the
 * SubmitterBoxFields table. Up creates that table, inserts each listed field type that has no row
 * yet, repoints or deletes dependent rows that refer to fields of unlisted types, and then deletes
 * those fields. Custom fields of either kind are kept. Down drops only the new table.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Linq;
    using System.Resources;
    using Requestor.Domain.Model.Enumerations;

    /// <summary>
    /// Identity_Branch seeds another version's user fields (MobilePhone, Department, Customer, Position, Address,
    /// Note) and customer fields (Fax, ContactPerson, Note), which this version's pages don't handle, and never
    /// its own (e.g. Email, UserName, Role), which registering a user reads. This gives the database the rows of
    /// this version's field types and takes the others out; it also builds the table of SubmitterBoxField, which
    /// UserDisplayFormField renamed and the model maps again.
    /// </summary>
    public sealed class ThisVersionsUserAndCustomerFields : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Reads the embedded resources named after this class; only the Target string is taken
        /// from it.
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(ThisVersionsUserAndCustomerFields));

        string IMigrationMetadata.Id
        {
            // EF orders and records migrations by this id, so its timestamp prefix decides where
            // this one runs among the others.
            get { return "202612132200000_ThisVersionsUserAndCustomerFields"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            // The model snapshot after Up, which EF compares with the current model.
            get { return Resources.GetString("Target"); }
        }

        /// <summary>
        /// These types, together with Custom, are the user field types that survive Up; a field of
        /// any other type is deleted.
        /// </summary>
        private static readonly UserFieldTypeEnum[] UserFieldTypes =
        {
            UserFieldTypeEnum.FirstName, UserFieldTypeEnum.LastName, UserFieldTypeEnum.DisplayName, UserFieldTypeEnum.NoteBesideName,
            UserFieldTypeEnum.Phone, UserFieldTypeEnum.Email, UserFieldTypeEnum.AdditionalInformation, UserFieldTypeEnum.Language,
            UserFieldTypeEnum.TimeZone, UserFieldTypeEnum.UserName, UserFieldTypeEnum.Role, UserFieldTypeEnum.Tags
        };

        private static readonly CustomerFieldTypeEnum[] CustomerFieldTypes =
        {
            CustomerFieldTypeEnum.Name, CustomerFieldTypeEnum.Phone, CustomerFieldTypeEnum.Email, CustomerFieldTypeEnum.Domain,
            CustomerFieldTypeEnum.Tags, CustomerFieldTypeEnum.TimeZone, CustomerFieldTypeEnum.Www, CustomerFieldTypeEnum.StreetNumber,
            CustomerFieldTypeEnum.City, CustomerFieldTypeEnum.PostalCode, CustomerFieldTypeEnum.CountryCode, CustomerFieldTypeEnum.Description
        };

        public override void Up()
        {
            CreateTable(
                "dbo.SubmitterBoxFields",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Index = c.Int(nullable: false),
                        Type = c.Int(nullable: false),
                        UserFieldId = c.Int(),
                        CustomerFieldId = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.CustomerFields", t => t.CustomerFieldId)
                .ForeignKey("dbo.UserFields", t => t.UserFieldId)
                .Index(t => t.UserFieldId)
                .Index(t => t.CustomerFieldId);

            // Each missing field goes after the highest Index. E-mail and role are required, as registering reads them.
            foreach (var type in UserFieldTypes)
            {
                bool required = type == UserFieldTypeEnum.Email || type == UserFieldTypeEnum.Role;
                // Each statement runs on its own, so each insert sees the Index the previous one
                // added. With a highest Index of 7 and FirstName and LastName missing, they get 8
                // and 9, and an empty table starts at 1. NOT EXISTS makes a rerun insert nothing.
                // Role is left out of the public registration form.
                Sql("INSERT INTO dbo.UserFields (FieldType, [Index], Required, Show, IsUnique, PleaseSelect, ShowInRegistrationForm, ShowInPublicRegistrationForm) " +
                    "SELECT " + (int)type + ", n.NextIndex, " + (required ? 1 : 0) + ", 1, 0, 0, 1, " + (type == UserFieldTypeEnum.Role ? 0 : 1) + " " +
                    "FROM (SELECT COALESCE(MAX([Index]), 0) + 1 AS NextIndex FROM dbo.UserFields) n " +
                    "WHERE NOT EXISTS (SELECT 1 FROM dbo.UserFields WHERE FieldType = " + (int)type + ")");
            }
            foreach (var type in CustomerFieldTypes)
            {
                // Customer fields are added with every flag off, so none is required or hidden.
                Sql("INSERT INTO dbo.CustomerFields (FieldType, [Index], Required, DoNotShow, IsUnique, PleaseSelect) " +
                    "SELECT " + (int)type + ", n.NextIndex, 0, 0, 0, 0 " +
                    "FROM (SELECT COALESCE(MAX([Index]), 0) + 1 AS NextIndex FROM dbo.CustomerFields) n " +
                    "WHERE NOT EXISTS (SELECT 1 FROM dbo.CustomerFields WHERE FieldType = " + (int)type + ")");
            }

            // Kept as subquery text, not id lists, so each later statement evaluates it against
            // the rows as they stand at that moment.
            string otherUserFields = "SELECT Id FROM dbo.UserFields WHERE FieldType NOT IN (" + string.Join(", ", UserFieldTypes.Select(t => (int)t)) + ", " + (int)UserFieldTypeEnum.Custom + ")";
            string otherCustomerFields = "SELECT Id FROM dbo.CustomerFields WHERE FieldType NOT IN (" + string.Join(", ", CustomerFieldTypes.Select(t => (int)t)) + ", " + (int)CustomerFieldTypeEnum.Custom + ")";

            // CallUserBoxFields' seed names user fields 6 and 5 by id: in this version's numbering the ids of the
            // e-mail and phone fields, whose rows now carry those field types.
            Sql("UPDATE dbo.CallUserBoxFields SET UserFieldId = (SELECT MIN(f.Id) FROM dbo.UserFields f WHERE f.FieldType = dbo.CallUserBoxFields.UserFieldId) WHERE UserFieldId IN (" + otherUserFields + ")");
            // The update above reads the old UserFieldId as a field type and points the row at the
            // lowest id of that type. Where no field has that type, MIN yields NULL, and such rows
            // no longer match these deletes. Dependent rows are cleared before the fields, so no
            // row keeps the id of a deleted field.
            foreach (var table in new[] { "CallUserBoxFields", "UserDisplayFormFields", "UserFieldData", "UserFieldItems" })
                Sql("DELETE FROM dbo." + table + " WHERE UserFieldId IN (" + otherUserFields + ")");
            foreach (var table in new[] { "CallUserBoxFields", "UserDisplayFormFields", "CustomerFieldData", "CustomerGridColumns", "CustomerFieldItems" })
                Sql("DELETE FROM dbo." + table + " WHERE CustomerFieldId IN (" + otherCustomerFields + ")");
            // Parent rows go last, after every table that refers to them has been cleared.
            Sql("DELETE FROM dbo.UserFields WHERE Id IN (" + otherUserFields + ")");
            Sql("DELETE FROM dbo.CustomerFields WHERE Id IN (" + otherCustomerFields + ")");
        }

        /// <summary>
        /// Only the table is undone; fields inserted or deleted by Up and repointed links stay as
        /// Up left them.
        /// </summary>
        public override void Down()
        {
            // Foreign keys and indexes are dropped before the table they belong to.
            DropForeignKey("dbo.SubmitterBoxFields", "UserFieldId", "dbo.UserFields");
            DropForeignKey("dbo.SubmitterBoxFields", "CustomerFieldId", "dbo.CustomerFields");
            DropIndex("dbo.SubmitterBoxFields", new[] { "CustomerFieldId" });
            DropIndex("dbo.SubmitterBoxFields", new[] { "UserFieldId" });
            DropTable("dbo.SubmitterBoxFields");
        }
    }
}
