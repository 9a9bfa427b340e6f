/*
 * Moves the ServiceLayouts primary key from ServiceId to a new identity Id column, makes ServiceId
 * nullable, and adds nullable category reference columns, indexes and foreign keys on several
 * tables. CustomFormServiceLayouts.ServiceId becomes ServiceLayoutId, and a SQL update rewrites
 * its stored values from old ServiceId keys to the new Id keys. Down reverses each step in the
 * opposite order and maps the values back.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public sealed partial class Categories : DbMigration
    {
        /// <summary>
        /// The foreign key must be dropped before the primary key it references, because SQL Server
        /// refuses to drop a key that a constraint still uses.
        /// </summary>
        public override void Up()
        {
            DropForeignKey("dbo.CustomFormServiceLayouts", "ServiceId", "dbo.ServiceLayouts");
            DropIndex("dbo.ServiceLayouts", new[] { "ServiceId" });
            RenameColumn(table: "dbo.CustomFormServiceLayouts", name: "ServiceId", newName: "ServiceLayoutId");
            RenameIndex(table: "dbo.CustomFormServiceLayouts", name: "IX_ServiceId", newName: "IX_ServiceLayoutId");
            DropPrimaryKey("dbo.ServiceLayouts");
            AddColumn("dbo.AutomationEventLogs", "CategoryItemName", c => c.String(maxLength: 256));
            AddColumn("dbo.AutomationEventLogs", "CategoryName", c => c.String(maxLength: 256));
            AddColumn("dbo.AutomationEventActions", "CategoryId", c => c.Int());
            AddColumn("dbo.AutomationEventActions", "CategoryItemId", c => c.Int());
            // Adding an identity column gives every existing row a generated number, so each
            // layout already has a unique Id before the new key is built.
            AddColumn("dbo.ServiceLayouts", "Id", c => c.Int(nullable: false, identity: true));
            AddColumn("dbo.ServiceLayouts", "CategoryItemId", c => c.Int());
            AddColumn("dbo.ViewRules", "CategoryId", c => c.Int());
            AlterColumn("dbo.ServiceLayouts", "ServiceId", c => c.Int());
            // This must run after Id exists and before the foreign key is recreated, while the
            // column still holds old keys; for example a link holding 7 whose layout has ServiceId
            // 7 and Id 3 is rewritten to 3.
            Sql("UPDATE dbo.CustomFormServiceLayouts SET dbo.CustomFormServiceLayouts.ServiceLayoutId = dbo.ServiceLayouts.Id " +
                "FROM dbo.CustomFormServiceLayouts INNER JOIN dbo.ServiceLayouts ON dbo.ServiceLayouts.ServiceId = dbo.CustomFormServiceLayouts.ServiceLayoutId");
            // The key is added only after every row has an Id value.
            AddPrimaryKey("dbo.ServiceLayouts", "Id");
            CreateIndex("dbo.AutomationEventActions", "CategoryId");
            CreateIndex("dbo.AutomationEventActions", "CategoryItemId");
            CreateIndex("dbo.ViewRules", "CategoryId");
            CreateIndex("dbo.ServiceLayouts", "CategoryItemId");
            CreateIndex("dbo.ServiceLayouts", "ServiceId");
            AddForeignKey("dbo.ViewRules", "CategoryId", "dbo.Categories", "Id");
            AddForeignKey("dbo.ServiceLayouts", "CategoryItemId", "dbo.CategoryItems", "Id");
            AddForeignKey("dbo.AutomationEventActions", "CategoryId", "dbo.Categories", "Id");
            AddForeignKey("dbo.AutomationEventActions", "CategoryItemId", "dbo.CategoryItems", "Id");
            // With cascade delete, removing a layout also removes the custom form rows that point
            // to it.
            AddForeignKey("dbo.CustomFormServiceLayouts", "ServiceLayoutId", "dbo.ServiceLayouts", "Id", cascadeDelete: true);
        }
        
        public override void Down()
        {
            // Layouts with a null ServiceId cannot be keyed by ServiceId again, so they are
            // removed first; the cascading foreign key still exists here, so their custom form
            // links are deleted with them.
            Sql("DELETE FROM dbo.ServiceLayouts WHERE ServiceId IS NULL");
            DropForeignKey("dbo.CustomFormServiceLayouts", "ServiceLayoutId", "dbo.ServiceLayouts");
            DropForeignKey("dbo.AutomationEventActions", "CategoryItemId", "dbo.CategoryItems");
            DropForeignKey("dbo.AutomationEventActions", "CategoryId", "dbo.Categories");
            DropForeignKey("dbo.ServiceLayouts", "CategoryItemId", "dbo.CategoryItems");
            DropForeignKey("dbo.ViewRules", "CategoryId", "dbo.Categories");
            DropIndex("dbo.ServiceLayouts", new[] { "ServiceId" });
            DropIndex("dbo.ServiceLayouts", new[] { "CategoryItemId" });
            DropIndex("dbo.ViewRules", new[] { "CategoryId" });
            DropIndex("dbo.AutomationEventActions", new[] { "CategoryItemId" });
            DropIndex("dbo.AutomationEventActions", new[] { "CategoryId" });
            DropPrimaryKey("dbo.ServiceLayouts");
            // This reverses the mapping, turning an Id such as 3 back into its ServiceId 7, while
            // the column still holds new-style values.
            Sql("UPDATE dbo.CustomFormServiceLayouts " +
                "SET dbo.CustomFormServiceLayouts.ServiceLayoutId = dbo.ServiceLayouts.ServiceId " +
                "FROM dbo.CustomFormServiceLayouts INNER JOIN dbo.ServiceLayouts ON dbo.ServiceLayouts.Id = dbo.CustomFormServiceLayouts.ServiceLayoutId " +
                "WHERE dbo.ServiceLayouts.ServiceId IS NOT NULL");
            // This succeeds only because the earlier delete removed every row with a null
            // ServiceId.
            AlterColumn("dbo.ServiceLayouts", "ServiceId", c => c.Int(nullable: false));
            DropColumn("dbo.ViewRules", "CategoryId");
            DropColumn("dbo.ServiceLayouts", "CategoryItemId");
            DropColumn("dbo.ServiceLayouts", "Id");
            DropColumn("dbo.AutomationEventActions", "CategoryItemId");
            DropColumn("dbo.AutomationEventActions", "CategoryId");
            DropColumn("dbo.AutomationEventLogs", "CategoryName");
            DropColumn("dbo.AutomationEventLogs", "CategoryItemName");
            AddPrimaryKey("dbo.ServiceLayouts", "ServiceId");
            RenameIndex(table: "dbo.CustomFormServiceLayouts", name: "IX_ServiceLayoutId", newName: "IX_ServiceId");
            RenameColumn(table: "dbo.CustomFormServiceLayouts", name: "ServiceLayoutId", newName: "ServiceId");
            CreateIndex("dbo.ServiceLayouts", "ServiceId");
            // The foreign key is recreated last, once the column is renamed back and ServiceId is
            // the key again.
            AddForeignKey("dbo.CustomFormServiceLayouts", "ServiceId", "dbo.ServiceLayouts", "ServiceId", cascadeDelete: true);
        }
    }
}
