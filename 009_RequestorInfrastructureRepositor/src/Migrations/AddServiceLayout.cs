/*
 * Moves custom form links from Services onto a new ServiceLayouts table keyed one-to-one by
 * ServiceId. The link table is renamed, ServiceLayouts is created and seeded, and the link table's
 * key is repointed to it. Down renames the table back, restores the cascading key to Services and
 * discards all layout rows.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddServiceLayout : DbMigration
    {
        public override void Up()
        {
            DropForeignKey("dbo.CustomFormServices", "ServiceId", "dbo.Services");
            RenameTable(name: "dbo.CustomFormServices", newName: "CustomFormServiceLayouts");
            CreateTable(
                "dbo.ServiceLayouts",
                c => new
                    {
                        ServiceId = c.Int(nullable: false),
                        MessageIndex = c.Int(nullable: false),
                        Message = c.String(),
                        Subject = c.String(),
                        DisableEdit = c.Boolean(nullable: false),
                        DontShow = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.ServiceId)
                .ForeignKey("dbo.Services", t => t.ServiceId)
                .Index(t => t.ServiceId);
            
            // Seeds one default layout per linked service before the new key is added, so no link
            // row is left without a parent; for example, link rows for services 5, 5 and 7 yield
            // layouts 5 and 7, each with MessageIndex -1.
            Sql("Insert into dbo.ServiceLayouts(ServiceId, MessageIndex, Message, Subject, DisableEdit,DontShow) Select ServiceId, -1, NULL, NULL, 0, 0 FROM dbo.CustomFormServiceLayouts GROUP BY ServiceId");

            AddForeignKey("dbo.CustomFormServiceLayouts", "ServiceId", "dbo.ServiceLayouts", "ServiceId");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.ServiceLayouts", "ServiceId", "dbo.Services");
            DropForeignKey("dbo.CustomFormServiceLayouts", "ServiceId", "dbo.ServiceLayouts");
            DropIndex("dbo.ServiceLayouts", new[] { "ServiceId" });
            DropTable("dbo.ServiceLayouts");
            RenameTable(name: "dbo.CustomFormServiceLayouts", newName: "CustomFormServices");
            AddForeignKey("dbo.CustomFormServices", "ServiceId", "dbo.Services", "Id", cascadeDelete: true);
        }
    }
}
