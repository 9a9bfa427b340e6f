/*
 * Adds custom forms to the database schema as an Entity Framework code-first migration, linking
 * each form to services and giving it ordered fields and ordered field items. Up creates four
 * tables joined by cascading foreign keys, so deleting a form removes its service links and
 * fields, and deleting a field removes its items. Down reverses this: it removes the indexes and
 * foreign keys first, then the tables. The metadata members give Entity Framework the migration's
 * id and the model snapshot it compares against.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed class CustomForms : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        /// <summary>
        /// Loads strings from the resource file tied to the CustomForms type; only Target reads
        /// from it.
        /// </summary>
        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(CustomForms));
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            // Entity Framework records this id in its migrations history table to tell whether
            // this migration has already been applied.
            get { return "201309201352496_CustomForms"; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            // A null Source means no source model snapshot is stored for this migration.
            get { return null; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            // The serialized model stored under the "Target" resource key; Entity Framework
            // compares it with the current model to detect pending model changes.
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            // A link table whose composite key allows each form and service pair only once.
            // dbo.Services is not created here, so it must already exist when Up runs.
            CreateTable(
                "dbo.CustomFormServices",
                c => new
                    {
                        CustomFormId = c.Int(nullable: false),
                        ServiceId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.CustomFormId, t.ServiceId })
                .ForeignKey("dbo.CustomForms", t => t.CustomFormId, cascadeDelete: true)
                .ForeignKey("dbo.Services", t => t.ServiceId, cascadeDelete: true)
                .Index(t => t.CustomFormId)
                .Index(t => t.ServiceId);
            
            // Name is required and capped at 256 characters, while Title is nullable with no
            // length limit.
            CreateTable(
                "dbo.CustomForms",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Required = c.Boolean(nullable: false),
                        Name = c.String(nullable: false, maxLength: 256),
                        Title = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            // Fields cascade from their form, and items cascade from their field, so deleting one
            // form also removes all of that form's fields and items.
            CreateTable(
                "dbo.CustomFormFields",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CustomFormId = c.Int(nullable: false),
                        Order = c.Int(nullable: false),
                        Required = c.Boolean(nullable: false),
                        TypeId = c.Int(nullable: false),
                        LabelWidth = c.Int(nullable: false),
                        Label = c.String(nullable: false, maxLength: 256),
                        MultiSelect = c.Boolean(nullable: false),
                        Visible = c.Boolean(nullable: false),
                        DataType = c.String(),
                        ValidationGroup = c.String(maxLength: 256),
                        MetaData = c.Boolean(nullable: false),
                        NameSpace = c.String(maxLength: 256),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.CustomForms", t => t.CustomFormId, cascadeDelete: true)
                .Index(t => t.CustomFormId);
            
            // Order gives the item's position within its field, and Value is required.
            CreateTable(
                "dbo.CustomFormFieldItems",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CustomFormFieldId = c.Int(nullable: false),
                        Order = c.Int(nullable: false),
                        Value = c.String(nullable: false, maxLength: 256),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.CustomFormFields", t => t.CustomFormFieldId, cascadeDelete: true)
                .Index(t => t.CustomFormFieldId);
            
        }
        
        public override void Down()
        {
            // Indexes and foreign keys are removed before any table, so the tables can then be
            // dropped in any order without a constraint blocking them.
            DropIndex("dbo.CustomFormFieldItems", new[] { "CustomFormFieldId" });
            DropIndex("dbo.CustomFormFields", new[] { "CustomFormId" });
            DropIndex("dbo.CustomFormServices", new[] { "ServiceId" });
            DropIndex("dbo.CustomFormServices", new[] { "CustomFormId" });
            DropForeignKey("dbo.CustomFormFieldItems", "CustomFormFieldId", "dbo.CustomFormFields");
            DropForeignKey("dbo.CustomFormFields", "CustomFormId", "dbo.CustomForms");
            // Only the constraint is removed here; dbo.Services itself is kept.
            DropForeignKey("dbo.CustomFormServices", "ServiceId", "dbo.Services");
            DropForeignKey("dbo.CustomFormServices", "CustomFormId", "dbo.CustomForms");
            DropTable("dbo.CustomFormFieldItems");
            DropTable("dbo.CustomFormFields");
            DropTable("dbo.CustomForms");
            DropTable("dbo.CustomFormServices");
        }
    }
}
