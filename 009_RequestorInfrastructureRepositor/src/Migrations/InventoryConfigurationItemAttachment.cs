/*
 * Schema step that creates the ConfigurationItemAttachments table, each row tied through FieldId
 * to a ConfigurationItemFields row, and Down removes it by undoing those pieces.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class InventoryConfigurationItemAttachment : DbMigration
    {
        public override void Up()
        {
            // Cascade delete means that removing a configuration item field also deletes its
            // attachment rows, and the FieldId index supports that lookup.
            CreateTable(
                "dbo.ConfigurationItemAttachments",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        FieldId = c.Int(nullable: false),
                        Key = c.String(),
                        Name = c.String(),
                        RelativePath = c.String(),
                        Length = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.ConfigurationItemFields", t => t.FieldId, cascadeDelete: true)
                .Index(t => t.FieldId);
            
        }
        
        public override void Down()
        {
            // The foreign key is dropped before the index and the table it depends on.
            DropForeignKey("dbo.ConfigurationItemAttachments", "FieldId", "dbo.ConfigurationItemFields");
            DropIndex("dbo.ConfigurationItemAttachments", new[] { "FieldId" });
            DropTable("dbo.ConfigurationItemAttachments");
        }
    }
}
