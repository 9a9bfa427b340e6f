/*
 * Reworks time tracking in the database. Up adds activities with prices per customer or customer
 * group, customer groups and time-record groups. It gives each time record creator, assignee,
 * customer, activity, pricing, invoice and approval columns, and makes its ticket link optional.
 * Existing records are carried over by SQL that clears user keys with no matching user, creates
 * one default activity and fills the new columns from the old user and time columns before those
 * columns are dropped. Four join tables are renamed and their composite primary keys rebuilt with
 * the column order swapped. Down undoes the schema steps in reverse but runs no SQL.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using Requestor.Domain.Enumerations;
    
    public partial class TrackTimeRework : DbMigration
    {
        public override void Up()
        {
            // The renames come first, so the key drops below and the key re-adds near the end
            // address the tables by their new names. Down renames the tables back only after
            // restoring the old key order.
            RenameTable(name: "dbo.CustomerApprovalItemApprovings", newName: "ApprovalItemApprovingCustomers");
            RenameTable(name: "dbo.InternalGroupKbArticles", newName: "KbArticleInternalGroups");
            RenameTable(name: "dbo.InternalGroupKbCategories", newName: "KbCategoryInternalGroups");
            RenameTable(name: "dbo.OperatorGroupDashboards", newName: "DashboardOperatorGroups");
            // The ticket foreign key and both indexes go before TicketId and UserProviderKey are
            // altered, because SQL Server won't alter a column that an index or foreign key
            // depends on. TicketId gets a new index and foreign key later; UserProviderKey's index
            // is replaced by indexes on the new user key columns.
            DropForeignKey("dbo.TrackTimeRecords", "TicketId", "dbo.Tickets");
            DropIndex("dbo.TrackTimeRecords", new[] { "TicketId" });
            DropIndex("dbo.TrackTimeRecords", new[] { "UserProviderKey" });
            // These four composite keys are re-added near the end with their two columns in the
            // reverse order.
            DropPrimaryKey("dbo.ApprovalItemApprovingCustomers");
            DropPrimaryKey("dbo.KbArticleInternalGroups");
            DropPrimaryKey("dbo.KbCategoryInternalGroups");
            DropPrimaryKey("dbo.DashboardOperatorGroups");
            
            // Type, Unit, DefaultInvoiceState and Currency hold integer enum values. The data step
            // below inserts one row named Default with Time type, Hour unit, zero default price,
            // not disabled, ToInvoice state and EUR.
            CreateTable(
                "dbo.Activities",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 256),
                        Type = c.Int(nullable: false),
                        Unit = c.Int(),
                        UnitLabel = c.String(maxLength: 256),
                        DefaultPrice = c.Double(nullable: false),
                        Disabled = c.Boolean(nullable: false),
                        DefaultInvoiceState = c.Int(nullable: false),
                        Currency = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // A price for one activity that may be tied to a customer, a customer group or
            // neither, since both keys are nullable. Deleting an activity cascades to its prices.
            // A customer or group can't be deleted while a price still references it.
            CreateTable(
                "dbo.ActivitySpecificPrices",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        ActivityId = c.Int(nullable: false),
                        Price = c.Double(nullable: false),
                        Currency = c.Int(nullable: false),
                        CustomerId = c.Int(),
                        CustomerGroupId = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Activities", t => t.ActivityId, cascadeDelete: true)
                .ForeignKey("dbo.Customers", t => t.CustomerId)
                .ForeignKey("dbo.CustomerGroups", t => t.CustomerGroupId)
                .Index(t => t.ActivityId)
                .Index(t => t.CustomerId)
                .Index(t => t.CustomerGroupId);
            
            // Time records point to these rows through the nullable TrackTimeGroupId added below.
            // Name and Comment are required, and Comment holds at most 32 characters.
            CreateTable(
                "dbo.TrackTimeGroups",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 256),
                        Comment = c.String(nullable: false, maxLength: 32),
                        UserFullName = c.String(maxLength: 32),
                        NotifyStakeholders = c.Boolean(nullable: false),
                        StakeholderComment = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            // Group membership is not stored here but in the CustomerGroupCustomers join table
            // created next.
            CreateTable(
                "dbo.CustomerGroups",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 256),
                        Comment = c.String(maxLength: 32),
                        Customers_BackupString = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            // Links customer groups and customers many-to-many. The composite key stores each pair
            // only once, and cascade delete on both sides removes link rows when either the group
            // or the customer is deleted.
            CreateTable(
                "dbo.CustomerGroupCustomers",
                c => new
                    {
                        CustomerGroup_Id = c.Int(nullable: false),
                        Customer_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.CustomerGroup_Id, t.Customer_Id })
                .ForeignKey("dbo.CustomerGroups", t => t.CustomerGroup_Id, cascadeDelete: true)
                .ForeignKey("dbo.Customers", t => t.Customer_Id, cascadeDelete: true)
                .Index(t => t.CustomerGroup_Id)
                .Index(t => t.Customer_Id);
            
            // The user key columns are varchar(184), the same type UserProviderKey gets below, so
            // the SQL copy of that key into them fits unchanged.
            AddColumn("dbo.TrackTimeRecords", "CreatedByUserProviderKey", c => c.String(maxLength: 184, unicode: false));
            AddColumn("dbo.TrackTimeRecords", "CreatedByUserFullName", c => c.String());
            AddColumn("dbo.TrackTimeRecords", "AssignedToUserProviderKey", c => c.String(maxLength: 184, unicode: false));
            AddColumn("dbo.TrackTimeRecords", "AssignedToUserFullName", c => c.String());
            AddColumn("dbo.TrackTimeRecords", "CustomerId", c => c.Int());
            // ActivityId and the other non-nullable columns added here get their real values from
            // the two UPDATE statements below. Their WHERE clauses, FromUtc IS NOT NULL and
            // FromUtc IS NULL, together cover every existing row, which must happen before the
            // Activities foreign key is added.
            AddColumn("dbo.TrackTimeRecords", "ActivityId", c => c.Int(nullable: false));
            AddColumn("dbo.TrackTimeRecords", "Price", c => c.Double(nullable: false));
            AddColumn("dbo.TrackTimeRecords", "Currency", c => c.Int(nullable: false));
            AddColumn("dbo.TrackTimeRecords", "InvoiceState", c => c.Int(nullable: false));
            AddColumn("dbo.TrackTimeRecords", "InvoicedDate", c => c.DateTime());
            AddColumn("dbo.TrackTimeRecords", "LastUpdatedUtc", c => c.DateTime());
            AddColumn("dbo.TrackTimeRecords", "LastUpdatedByUserProviderKey", c => c.String(maxLength: 184, unicode: false));
            // InvoicedDate, InvoiceNumber, TrackTimeGroupId, Count and GeneralUnitLabel are not
            // set by the data step, so existing records keep them null.
            AddColumn("dbo.TrackTimeRecords", "InvoiceNumber", c => c.String(maxLength: 50));
            AddColumn("dbo.TrackTimeRecords", "TrackTimeGroupId", c => c.Int());
            AddColumn("dbo.TrackTimeRecords", "Count", c => c.Double());
            AddColumn("dbo.TrackTimeRecords", "Approved", c => c.Boolean(nullable: false));
            AddColumn("dbo.TrackTimeRecords", "ApprovedChangedByUserProviderKey", c => c.String(maxLength: 184, unicode: false));
            AddColumn("dbo.TrackTimeRecords", "ApprovedChangedUtc", c => c.DateTime(nullable: false));
            AddColumn("dbo.TrackTimeRecords", "TimeUnit", c => c.Int());
            AddColumn("dbo.TrackTimeRecords", "GeneralUnitLabel", c => c.String(maxLength: 256));
            AddColumn("dbo.TrackTimeRecords", "TotalPrice", c => c.Double(nullable: false));
            // Filled from FromUtc, or from CreatedUTC for records that had no FromUtc.
            AddColumn("dbo.TrackTimeRecords", "DateOfImplementationUtc", c => c.DateTime(nullable: false));
            // With TicketId optional, a record may have no ticket. The UPDATEs below reach Tickets
            // through a LEFT JOIN, so such rows are still updated and their CustomerId stays null.
            AlterColumn("dbo.TrackTimeRecords", "TicketId", c => c.Int());
            AlterColumn("dbo.TrackTimeRecords", "DurationInSeconds", c => c.Long());
            // UserProviderKey must become nullable before the next statement can set it to NULL.
            AlterColumn("dbo.TrackTimeRecords", "UserProviderKey", c => c.String(maxLength: 184, unicode: false));
            
            // A key that matches no AspNetUsers row is cleared, because the key is copied into
            // LastUpdatedByUserProviderKey and ApprovedChangedByUserProviderKey, which get foreign
            // keys to AspNetUsers at the end. A single orphan key would make those constraints
            // fail. Such records end up with null user keys, but their full name text is still
            // copied.
            Sql(@"UPDATE dbo.TrackTimeRecords SET UserProviderKey = NULL FROM dbo.TrackTimeRecords 
                LEFT JOIN dbo.AspNetUsers ON dbo.AspNetUsers.Id = dbo.TrackTimeRecords.UserProviderKey WHERE dbo.AspNetUsers.Id IS NULL");
            
            // The insert and both updates run as one batch, so @ActivityId, read by SCOPE_IDENTITY
            // right after the insert, holds the new Default activity's Id in both updates. The
            // enum casts are evaluated in C# and spliced in as integer literals. Each migrated
            // record gets zero price and total, EUR, ToInvoice, not approved, Hour unit, and the
            // old single user as creator, assignee, updater and approver. Records without FromUtc
            // get FromUtc and DateOfImplementationUtc from CreatedUTC, and UntilUtc as CreatedUTC
            // plus DurationInSeconds: created 10:00:00 with 5400 seconds gives 10:00:00 to
            // 11:30:00.
            Sql($@"
                DECLARE @ActivityId int;

                INSERT INTO dbo.Activities(Name, Type, Unit, UnitLabel, DefaultPrice, Disabled, DefaultInvoiceState,Currency) 
                                VALUES(N'Default', {(int)Requestor.Domain.Model.Enumerations.ActivityTypeEnum.Time}, {(int)Requestor.Domain.Model.Enumerations.ActivityUnitEnum.Hour}, NULL, 0, 0,{(int)Requestor.Domain.Model.Enumerations.InvoiceStateEnum.ToInvoice},{(int)Requestor.Domain.Model.Enumerations.CurrencyEnum.EUR} ); 

                SET @ActivityId = SCOPE_IDENTITY(); 

                UPDATE dbo.TrackTimeRecords
                    SET CreatedByUserProviderKey = TrackTimeRecords.UserProviderKey
                        ,CreatedByUserFullName = TrackTimeRecords.UserFullName
                        ,AssignedToUserProviderKey = TrackTimeRecords.UserProviderKey
                        ,AssignedToUserFullName = TrackTimeRecords.UserFullName
                        ,ActivityId = @ActivityId
                        ,DateOfImplementationUtc = FromUtc
                        ,Price = 0
                        ,Currency = {(int)Requestor.Domain.Model.Enumerations.CurrencyEnum.EUR}
                        ,InvoiceState = {(int)Requestor.Domain.Model.Enumerations.InvoiceStateEnum.ToInvoice}
                        ,LastUpdatedUtc = TrackTimeRecords.CreatedUTC
                        ,LastUpdatedByUserProviderKey = TrackTimeRecords.UserProviderKey
                        ,Approved = 0
                        ,ApprovedChangedByUserProviderKey = TrackTimeRecords.UserProviderKey
                        ,ApprovedChangedUtc = TrackTimeRecords.CreatedUTC
                        ,TimeUnit = {(int)Requestor.Domain.Model.Enumerations.ActivityUnitEnum.Hour}
                        ,TotalPrice = 0
                        ,CustomerId = Tickets.CustomerId
                    FROM dbo.TrackTimeRecords
                    LEFT JOIN dbo.Tickets ON Tickets.Id = TrackTimeRecords.TicketId
                    WHERE FromUtc IS NOT NULL 

                UPDATE dbo.TrackTimeRecords
                    SET CreatedByUserProviderKey = TrackTimeRecords.UserProviderKey
                        ,CreatedByUserFullName = TrackTimeRecords.UserFullName
                        ,AssignedToUserProviderKey = TrackTimeRecords.UserProviderKey
                        ,AssignedToUserFullName = TrackTimeRecords.UserFullName
                        ,ActivityId = @ActivityId
                        ,DateOfImplementationUtc = TrackTimeRecords.CreatedUTC
                        ,Price = 0
                        ,Currency = {(int)Requestor.Domain.Model.Enumerations.CurrencyEnum.EUR}
                        ,InvoiceState = {(int)Requestor.Domain.Model.Enumerations.InvoiceStateEnum.ToInvoice}
                        ,LastUpdatedUtc = TrackTimeRecords.CreatedUTC
                        ,LastUpdatedByUserProviderKey = TrackTimeRecords.UserProviderKey
                        ,Approved = 0
                        ,ApprovedChangedByUserProviderKey = TrackTimeRecords.UserProviderKey
                        ,ApprovedChangedUtc = TrackTimeRecords.CreatedUTC
                        ,TimeUnit = {(int)Requestor.Domain.Model.Enumerations.ActivityUnitEnum.Hour}
                        ,TotalPrice = 0
                        ,CustomerId = Tickets.CustomerId
                        ,FromUtc = TrackTimeRecords.CreatedUTC
                        ,UntilUtc = DATEADD(second, DurationInSeconds, TrackTimeRecords.CreatedUTC)
                    FROM dbo.TrackTimeRecords
                    LEFT JOIN dbo.Tickets ON Tickets.Id = TrackTimeRecords.TicketId
                    WHERE FromUtc IS NULL 
                ");

            // The composite keys return on the same columns but in reversed order. Down restores
            // the order the keys had before this migration.
            AddPrimaryKey("dbo.ApprovalItemApprovingCustomers", new[] { "ApprovalItemApproving_Id", "Customer_Id" });
            AddPrimaryKey("dbo.KbArticleInternalGroups", new[] { "KbArticle_Id", "InternalGroup_Id" });
            AddPrimaryKey("dbo.KbCategoryInternalGroups", new[] { "KbCategory_Id", "InternalGroup_Id" });
            AddPrimaryKey("dbo.DashboardOperatorGroups", new[] { "Dashboard_Id", "OperatorGroup_Id" });
            // TicketId is indexed again. The single UserProviderKey index is replaced by one index
            // for each new user key column.
            CreateIndex("dbo.TrackTimeRecords", "TicketId");
            CreateIndex("dbo.TrackTimeRecords", "CreatedByUserProviderKey");
            CreateIndex("dbo.TrackTimeRecords", "AssignedToUserProviderKey");
            CreateIndex("dbo.TrackTimeRecords", "CustomerId");
            CreateIndex("dbo.TrackTimeRecords", "ActivityId");
            CreateIndex("dbo.TrackTimeRecords", "LastUpdatedByUserProviderKey");
            CreateIndex("dbo.TrackTimeRecords", "TrackTimeGroupId");
            CreateIndex("dbo.TrackTimeRecords", "ApprovedChangedByUserProviderKey");
            // This key is added only after the data step gave every record the Default activity's
            // Id. Because of cascade delete, deleting an activity also deletes its time records as
            // well as its specific prices.
            AddForeignKey("dbo.TrackTimeRecords", "ActivityId", "dbo.Activities", "Id", cascadeDelete: true);
            // There is no cascade delete here, so deleting a user does not delete the records whose
            // approval state that user last changed.
            AddForeignKey("dbo.TrackTimeRecords", "ApprovedChangedByUserProviderKey", "dbo.AspNetUsers", "Id");
            // The customer, updater, group and ticket keys have no cascade delete, so deleting a
            // referenced customer, group or ticket fails while time records still point to it.
            AddForeignKey("dbo.TrackTimeRecords", "CustomerId", "dbo.Customers", "Id");
            AddForeignKey("dbo.TrackTimeRecords", "LastUpdatedByUserProviderKey", "dbo.AspNetUsers", "Id");
            AddForeignKey("dbo.TrackTimeRecords", "TrackTimeGroupId", "dbo.TrackTimeGroups", "Id");
            // Unlike the ticket key that Down restores, this one has no cascade delete, so a
            // ticket with time records can't be deleted.
            AddForeignKey("dbo.TrackTimeRecords", "TicketId", "dbo.Tickets", "Id");
            // The old columns can be dropped only here, after the SQL above has read
            // UserProviderKey and UserFullName. OperatorsOnly values are not copied anywhere.
            DropColumn("dbo.TrackTimeRecords", "UserProviderKey");
            DropColumn("dbo.TrackTimeRecords", "UserFullName");
            DropColumn("dbo.TrackTimeRecords", "OperatorsOnly");
        }
        
        /// <summary>
        /// Down has no Sql step, so the restored UserProviderKey, UserFullName and OperatorsOnly
        /// columns receive none of the values held in the columns it drops.
        /// </summary>
        public override void Down()
        {
            AddColumn("dbo.TrackTimeRecords", "OperatorsOnly", c => c.Boolean(nullable: false));
            AddColumn("dbo.TrackTimeRecords", "UserFullName", c => c.String());
            AddColumn("dbo.TrackTimeRecords", "UserProviderKey", c => c.String(nullable: false, maxLength: 184, unicode: false));
            // All foreign keys are dropped first, then the indexes, because the columns and tables
            // behind them are dropped next.
            DropForeignKey("dbo.TrackTimeRecords", "TicketId", "dbo.Tickets");
            DropForeignKey("dbo.ActivitySpecificPrices", "CustomerGroupId", "dbo.CustomerGroups");
            DropForeignKey("dbo.ActivitySpecificPrices", "CustomerId", "dbo.Customers");
            DropForeignKey("dbo.CustomerGroupCustomers", "Customer_Id", "dbo.Customers");
            DropForeignKey("dbo.CustomerGroupCustomers", "CustomerGroup_Id", "dbo.CustomerGroups");
            DropForeignKey("dbo.TrackTimeRecords", "TrackTimeGroupId", "dbo.TrackTimeGroups");
            DropForeignKey("dbo.TrackTimeRecords", "LastUpdatedByUserProviderKey", "dbo.AspNetUsers");
            DropForeignKey("dbo.TrackTimeRecords", "CustomerId", "dbo.Customers");
            DropForeignKey("dbo.TrackTimeRecords", "ApprovedChangedByUserProviderKey", "dbo.AspNetUsers");
            DropForeignKey("dbo.TrackTimeRecords", "ActivityId", "dbo.Activities");
            DropForeignKey("dbo.ActivitySpecificPrices", "ActivityId", "dbo.Activities");
            DropIndex("dbo.CustomerGroupCustomers", new[] { "Customer_Id" });
            DropIndex("dbo.CustomerGroupCustomers", new[] { "CustomerGroup_Id" });
            DropIndex("dbo.TrackTimeRecords", new[] { "ApprovedChangedByUserProviderKey" });
            DropIndex("dbo.TrackTimeRecords", new[] { "TrackTimeGroupId" });
            DropIndex("dbo.TrackTimeRecords", new[] { "LastUpdatedByUserProviderKey" });
            DropIndex("dbo.TrackTimeRecords", new[] { "ActivityId" });
            DropIndex("dbo.TrackTimeRecords", new[] { "CustomerId" });
            DropIndex("dbo.TrackTimeRecords", new[] { "AssignedToUserProviderKey" });
            DropIndex("dbo.TrackTimeRecords", new[] { "CreatedByUserProviderKey" });
            DropIndex("dbo.TrackTimeRecords", new[] { "TicketId" });
            DropIndex("dbo.ActivitySpecificPrices", new[] { "CustomerGroupId" });
            DropIndex("dbo.ActivitySpecificPrices", new[] { "CustomerId" });
            DropIndex("dbo.ActivitySpecificPrices", new[] { "ActivityId" });
            // The join-table keys are dropped here and re-added after the new tables are gone, in
            // their earlier column order, before the renames restore the old table names.
            DropPrimaryKey("dbo.DashboardOperatorGroups");
            DropPrimaryKey("dbo.KbCategoryInternalGroups");
            DropPrimaryKey("dbo.KbArticleInternalGroups");
            DropPrimaryKey("dbo.ApprovalItemApprovingCustomers");
            AlterColumn("dbo.TrackTimeRecords", "DurationInSeconds", c => c.Long(nullable: false));
            AlterColumn("dbo.TrackTimeRecords", "TicketId", c => c.Int(nullable: false));
            // Dropping these columns discards the creator, assignee, pricing, invoice and approval
            // data that Up and later use stored in them.
            DropColumn("dbo.TrackTimeRecords", "DateOfImplementationUtc");
            DropColumn("dbo.TrackTimeRecords", "TotalPrice");
            DropColumn("dbo.TrackTimeRecords", "GeneralUnitLabel");
            DropColumn("dbo.TrackTimeRecords", "TimeUnit");
            DropColumn("dbo.TrackTimeRecords", "ApprovedChangedUtc");
            DropColumn("dbo.TrackTimeRecords", "ApprovedChangedByUserProviderKey");
            DropColumn("dbo.TrackTimeRecords", "Approved");
            DropColumn("dbo.TrackTimeRecords", "Count");
            DropColumn("dbo.TrackTimeRecords", "TrackTimeGroupId");
            DropColumn("dbo.TrackTimeRecords", "InvoiceNumber");
            DropColumn("dbo.TrackTimeRecords", "LastUpdatedByUserProviderKey");
            DropColumn("dbo.TrackTimeRecords", "LastUpdatedUtc");
            DropColumn("dbo.TrackTimeRecords", "InvoicedDate");
            DropColumn("dbo.TrackTimeRecords", "InvoiceState");
            DropColumn("dbo.TrackTimeRecords", "Currency");
            DropColumn("dbo.TrackTimeRecords", "Price");
            DropColumn("dbo.TrackTimeRecords", "ActivityId");
            DropColumn("dbo.TrackTimeRecords", "CustomerId");
            DropColumn("dbo.TrackTimeRecords", "AssignedToUserFullName");
            DropColumn("dbo.TrackTimeRecords", "AssignedToUserProviderKey");
            DropColumn("dbo.TrackTimeRecords", "CreatedByUserFullName");
            DropColumn("dbo.TrackTimeRecords", "CreatedByUserProviderKey");
            DropTable("dbo.CustomerGroupCustomers");
            DropTable("dbo.CustomerGroups");
            DropTable("dbo.TrackTimeGroups");
            DropTable("dbo.ActivitySpecificPrices");
            DropTable("dbo.Activities");
            // The keys come back with their columns in the order Up reversed.
            AddPrimaryKey("dbo.DashboardOperatorGroups", new[] { "OperatorGroup_Id", "Dashboard_Id" });
            AddPrimaryKey("dbo.KbCategoryInternalGroups", new[] { "InternalGroup_Id", "KbCategory_Id" });
            AddPrimaryKey("dbo.KbArticleInternalGroups", new[] { "InternalGroup_Id", "KbArticle_Id" });
            AddPrimaryKey("dbo.ApprovalItemApprovingCustomers", new[] { "Customer_Id", "ApprovalItemApproving_Id" });
            CreateIndex("dbo.TrackTimeRecords", "UserProviderKey");
            CreateIndex("dbo.TrackTimeRecords", "TicketId");
            // The ticket foreign key is restored with cascade delete, and TicketId and
            // UserProviderKey get their single-column indexes back.
            AddForeignKey("dbo.TrackTimeRecords", "TicketId", "dbo.Tickets", "Id", cascadeDelete: true);
            RenameTable(name: "dbo.DashboardOperatorGroups", newName: "OperatorGroupDashboards");
            RenameTable(name: "dbo.KbCategoryInternalGroups", newName: "InternalGroupKbCategories");
            RenameTable(name: "dbo.KbArticleInternalGroups", newName: "InternalGroupKbArticles");
            RenameTable(name: "dbo.ApprovalItemApprovingCustomers", newName: "CustomerApprovalItemApprovings");
        }
    }
}
