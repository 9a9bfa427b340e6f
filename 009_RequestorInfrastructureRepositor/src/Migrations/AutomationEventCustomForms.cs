/*
 * Reshapes the custom form field storage so that field values can belong either to a ticket or to
 * an automation event action. Up renames the two ticket-bound tables and swaps their composite
 * keys for a surrogate Id. It adds a Discriminator column, marks every existing row as ticket
 * data, and links each item row to its parent through CustomFormFieldDataId instead of TicketId.
 * Down reverses this, but first deletes all non-ticket rows and SetForm actions so that the old
 * ticket-only keys can be rebuilt.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using Requestor.Domain.Model.Entities;
    using Requestor.Domain.Model.Enumerations;
    
    public partial class AutomationEventCustomForms : DbMigration
    {
        public override void Up()
        {
            // Both foreign keys depend on the old composite key and the item TicketId column, so
            // they are removed before the tables are renamed and their keys are dropped.
            DropForeignKey("dbo.CustomFormFieldItemsInTickets", "TicketId", "dbo.Tickets");
            DropForeignKey("dbo.CustomFormFieldItemsInTickets", new[] { "CustomFormFieldId", "TicketId" }, "dbo.CustomFormFieldsInTickets");
            RenameTable(name: "dbo.CustomFormFieldsInTickets", newName: "CustomFormFieldsInData");
            RenameTable(name: "dbo.CustomFormFieldItemsInTickets", newName: "CustomFormFieldItemsData");
            DropIndex("dbo.CustomFormFieldsInData", new[] { "TicketId" });
            DropIndex("dbo.CustomFormFieldItemsData", new[] { "CustomFormFieldId", "TicketId" });
            DropIndex("dbo.CustomFormFieldItemsData", new[] { "TicketId" });
            // The old keys include TicketId, so they must go before TicketId can be made nullable
            // and before the new Id column becomes the key.
            DropPrimaryKey("dbo.CustomFormFieldsInData");
            DropPrimaryKey("dbo.CustomFormFieldItemsData");
            AddColumn("dbo.AutomationEventLogs", "CustomFormId", c => c.Int());
            AddColumn("dbo.AutomationEventLogs", "ErrorMessage", c => c.String());
            AddColumn("dbo.AutomationEventActions", "CustomFormId", c => c.Int());
            // Adding an identity column numbers the existing rows, which gives the backfill join
            // below a parent Id to copy.
            AddColumn("dbo.CustomFormFieldsInData", "Id", c => c.Int(nullable: false, identity: true));
            AddColumn("dbo.CustomFormFieldsInData", "AutomationEventActionId", c => c.Int());
            AddColumn("dbo.CustomFormFieldsInData", "Discriminator", c => c.String(nullable: false, maxLength: 128));
            // The column is added as non-nullable, so existing item rows hold a placeholder until
            // the UPDATE below sets the real parent Id.
            AddColumn("dbo.CustomFormFieldItemsData", "CustomFormFieldDataId", c => c.Int(nullable: false));
            // TicketId becomes nullable because parent rows owned by an automation event action
            // have no ticket.
            AlterColumn("dbo.CustomFormFieldsInData", "TicketId", c => c.Int());
            // Every row present at this point came from the ticket-only table, so all of them get
            // the ticket discriminator.
            Sql($"UPDATE {nameof(Model.Tables.CustomFormFieldsInData)} SET Discriminator = '{nameof(CustomFormFieldDataTicket)}'");
            // Each item finds its parent through the old composite key. For example, an item with
            // TicketId 7 and CustomFormFieldId 3 receives the Id of the parent row with TicketId 7
            // and field 3. This must run before the item TicketId column is dropped at the end of
            // Up.
            Sql($@"UPDATE dbo.{nameof(Model.Tables.CustomFormFieldItemsData)} SET {nameof(CustomFormFieldItemData.CustomFormFieldDataId)} = dbo.{nameof(Model.Tables.CustomFormFieldsInData)}.Id 
FROM dbo.{nameof(Model.Tables.CustomFormFieldItemsData)} 
INNER JOIN dbo.{nameof(Model.Tables.CustomFormFieldsInData)} ON dbo.{nameof(Model.Tables.CustomFormFieldsInData)}.{nameof(CustomFormFieldDataTicket.TicketId)} = dbo.{nameof(Model.Tables.CustomFormFieldItemsData)}.TicketId AND dbo.{nameof(Model.Tables.CustomFormFieldsInData)}.{nameof(CustomFormFieldDataTicket.CustomFormFieldId)} = dbo.{nameof(Model.Tables.CustomFormFieldItemsData)}.{nameof(CustomFormFieldItemData.CustomFormFieldId)}");
            AddPrimaryKey("dbo.CustomFormFieldsInData", "Id");
            // The item key now uses the parent's surrogate Id in place of TicketId, so an item
            // stays unique per field item, field and parent row.
            AddPrimaryKey("dbo.CustomFormFieldItemsData", new[] { "CustomFormFieldItemId", "CustomFormFieldId", "CustomFormFieldDataId" });
            CreateIndex("dbo.AutomationEventLogs", "CustomFormId");
            CreateIndex("dbo.AutomationEventActions", "CustomFormId");
            CreateIndex("dbo.CustomFormFieldsInData", "AutomationEventActionId");
            CreateIndex("dbo.CustomFormFieldsInData", "TicketId");
            CreateIndex("dbo.CustomFormFieldItemsData", "CustomFormFieldDataId");
            AddForeignKey("dbo.CustomFormFieldsInData", "AutomationEventActionId", "dbo.AutomationEventActions", "Id");
            AddForeignKey("dbo.AutomationEventActions", "CustomFormId", "dbo.CustomForms", "Id");
            AddForeignKey("dbo.AutomationEventLogs", "CustomFormId", "dbo.CustomForms", "Id");
            AddForeignKey("dbo.CustomFormFieldItemsData", "CustomFormFieldDataId", "dbo.CustomFormFieldsInData", "Id");
            // TicketId is dropped last because the backfill above reads it.
            DropColumn("dbo.CustomFormFieldItemsData", "TicketId");
        }
        
        public override void Down()
        {
            // TicketId is added back first so that the restore UPDATE below has a column to write
            // ticket ids into.
            AddColumn("dbo.CustomFormFieldItemsData", "TicketId", c => c.Int(nullable: false));
            DropForeignKey("dbo.CustomFormFieldItemsData", "CustomFormFieldDataId", "dbo.CustomFormFieldsInData");
            DropForeignKey("dbo.AutomationEventLogs", "CustomFormId", "dbo.CustomForms");
            DropForeignKey("dbo.AutomationEventActions", "CustomFormId", "dbo.CustomForms");
            DropForeignKey("dbo.CustomFormFieldsInData", "AutomationEventActionId", "dbo.AutomationEventActions");
            DropIndex("dbo.CustomFormFieldItemsData", new[] { "CustomFormFieldDataId" });
            DropIndex("dbo.CustomFormFieldsInData", new[] { "TicketId" });
            DropIndex("dbo.CustomFormFieldsInData", new[] { "AutomationEventActionId" });
            DropIndex("dbo.AutomationEventActions", new[] { "CustomFormId" });
            DropIndex("dbo.AutomationEventLogs", new[] { "CustomFormId" });
            DropPrimaryKey("dbo.CustomFormFieldItemsData");
            // Both surrogate keys are dropped before rows are deleted and the Id columns are
            // removed, because the old composite keys are rebuilt afterwards.
            DropPrimaryKey("dbo.CustomFormFieldsInData");
            {
                //Delete data items for automation form data
                Sql($@"DELETE dbo.{ nameof(Model.Tables.CustomFormFieldItemsData)} FROM dbo.{ nameof(Model.Tables.CustomFormFieldItemsData)}
                INNER JOIN dbo.{nameof(Model.Tables.CustomFormFieldsInData)} ON 
                dbo.{nameof(Model.Tables.CustomFormFieldsInData)}.{nameof(CustomFormFieldData.CustomFormFieldId)} = dbo.{ nameof(Model.Tables.CustomFormFieldItemsData)}.{nameof(CustomFormFieldItemData.CustomFormFieldId)} AND 
                dbo.{nameof(Model.Tables.CustomFormFieldsInData)}.{nameof(CustomFormFieldData.Id)} = dbo.{nameof(Model.Tables.CustomFormFieldItemsData)}.{nameof(CustomFormFieldItemData.CustomFormFieldDataId)}
                 WHERE dbo.{nameof(Model.Tables.CustomFormFieldsInData)}.Discriminator != '{nameof(CustomFormFieldDataTicket)}'");
                //Delete CustomForms of automation data
                Sql($"DELETE FROM dbo.{ nameof(Model.Tables.CustomFormFieldsInData)} WHERE Discriminator != '{nameof(CustomFormFieldDataTicket)}'");
            }
            //Delete automaition actions after removal of automation forms
            Sql($"DELETE FROM dbo.{ nameof(Model.Tables.AutomationEventActions)} WHERE {nameof(AutomationEventAction.ActionType)} = {(int)AutomationEventActionEnum.SetForm}");
            //Restore ticket id to customformitemdata
            Sql($"UPDATE dbo.{nameof(Model.Tables.CustomFormFieldItemsData)} SET dbo.{nameof(Model.Tables.CustomFormFieldItemsData)}.TicketId = dbo.{nameof(Model.Tables.CustomFormFieldsInData)}.{nameof(CustomFormFieldDataTicket.TicketId)} " +
                $"FROM dbo.{nameof(Model.Tables.CustomFormFieldItemsData)} " +
                $"INNER JOIN dbo.{nameof(Model.Tables.CustomFormFieldsInData)} ON " +
                $"dbo.{nameof(Model.Tables.CustomFormFieldsInData)}.{nameof(CustomFormFieldDataTicket.CustomFormFieldId)} = dbo.{nameof(Model.Tables.CustomFormFieldItemsData)}.{nameof(CustomFormFieldItemData.CustomFormFieldId)} AND " +
                $"dbo.{nameof(Model.Tables.CustomFormFieldsInData)}.{nameof(CustomFormFieldData.Id)} = dbo.{nameof(Model.Tables.CustomFormFieldItemsData)}.{nameof(CustomFormFieldItemData.CustomFormFieldDataId)}");
            // TicketId can only be made non-nullable again because the deletes above removed every
            // parent row that has no ticket.
            AlterColumn("dbo.CustomFormFieldsInData", "TicketId", c => c.Int(nullable: false));
            DropColumn("dbo.CustomFormFieldItemsData", "CustomFormFieldDataId");
            DropColumn("dbo.CustomFormFieldsInData", "Discriminator");
            DropColumn("dbo.CustomFormFieldsInData", "AutomationEventActionId");
            DropColumn("dbo.CustomFormFieldsInData", "Id");
            DropColumn("dbo.AutomationEventActions", "CustomFormId");
            DropColumn("dbo.AutomationEventLogs", "ErrorMessage");
            DropColumn("dbo.AutomationEventLogs", "CustomFormId");
            // The restored composite keys assume each (CustomFormFieldId, TicketId) pair is unique
            // among the remaining ticket rows. A duplicate pair would make these statements fail.
            AddPrimaryKey("dbo.CustomFormFieldItemsData", new[] { "CustomFormFieldItemId", "CustomFormFieldId", "TicketId" });
            AddPrimaryKey("dbo.CustomFormFieldsInData", new[] { "CustomFormFieldId", "TicketId" });
            CreateIndex("dbo.CustomFormFieldItemsData", "TicketId");
            CreateIndex("dbo.CustomFormFieldItemsData", new[] { "CustomFormFieldId", "TicketId" });
            CreateIndex("dbo.CustomFormFieldsInData", "TicketId");
            // The tables are renamed back only after their keys and indexes are rebuilt. The
            // foreign keys that follow therefore refer to the old table names.
            RenameTable(name: "dbo.CustomFormFieldItemsData", newName: "CustomFormFieldItemsInTickets");
            RenameTable(name: "dbo.CustomFormFieldsInData", newName: "CustomFormFieldsInTickets");
            AddForeignKey("dbo.CustomFormFieldItemsInTickets", new[] { "CustomFormFieldId", "TicketId" }, "dbo.CustomFormFieldsInTickets", new[] { "CustomFormFieldId", "TicketId" });
            AddForeignKey("dbo.CustomFormFieldItemsInTickets", "TicketId", "dbo.Tickets", "Id");
        }
    }
}
