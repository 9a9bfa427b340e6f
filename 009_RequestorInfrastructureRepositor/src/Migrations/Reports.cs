/*
 * Defines an Entity Framework code-first migration that adds report storage: a Reports table plus
 * two child tables, ReportConditions and ReportColumns, each tied to a report and to custom field
 * records. Up creates Reports first so that the child tables' foreign keys have a table to point
 * at. Down undoes Up in reverse: indexes first, then foreign keys, then the tables, with the
 * children dropped before Reports. The IMigrationMetadata members give the migration its fixed
 * identifier and its stored target model.
 */
using System;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    public sealed class Reports : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Looks up resources embedded for the Reports type; Target reads its value from here by
        /// key.
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(Reports));

        /// <summary>
        /// Fixed identifier for this migration, distinct from the class name; changing it makes the
        /// migration look like a different one.
        /// </summary>
        string IMigrationMetadata.Id
        {
            get { return "201312030931102_Reports"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            // Returns the resource stored under the key "Target" rather than a value built in
            // code.
            get { return Resources.GetString("Target"); }
        }

        public override void Up()
        {
            // Created first because both later tables declare foreign keys to dbo.Reports.
            this.CreateTable(
                "dbo.Reports",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 256),
                        KeyName = c.String(nullable: false, maxLength: 256),
                        ReportSourceId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);

            // Columns built with c.Int(), c.DateTime(), c.Double() or c.Boolean() and no nullable
            // argument allow nulls, so GroupingTypeId, Literal and all six Range columns are
            // optional. Deleting a report cascades to its conditions. The links to CustomFields
            // and CustomFormFields have no cascade, so deleting a referenced field is blocked
            // while condition rows point at it. The referenced CustomFields and CustomFormFields
            // tables must already exist when Up runs.
            this.CreateTable(
                "dbo.ReportConditions",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        ReportId = c.Int(nullable: false),
                        CustomFieldId = c.Int(nullable: false),
                        GroupingTypeId = c.Int(),
                        IsLiteral = c.Boolean(nullable: false),
                        Literal = c.String(),
                        RangeFrom = c.DateTime(),
                        RangeFromTypeId = c.Int(),
                        RangeLiteralField = c.Double(),
                        RangeLiteralFlag = c.Boolean(),
                        RangeTo = c.DateTime(),
                        RangeToTypeId = c.Int(),
                        CustomFormFieldId = c.Int(nullable: false),
                        GridFieldId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Reports", t => t.ReportId, cascadeDelete: true)
                .ForeignKey("dbo.CustomFields", t => t.CustomFieldId)
                .ForeignKey("dbo.CustomFormFields", t => t.CustomFormFieldId)
                .Index(t => t.ReportId)
                .Index(t => t.CustomFieldId)
                .Index(t => t.CustomFormFieldId);

            // Uses the same foreign key pattern as ReportConditions. Every column here is
            // required, so inserts must supply each value.
            this.CreateTable(
                "dbo.ReportColumns",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        ReportId = c.Int(nullable: false),
                        CustomFieldId = c.Int(nullable: false),
                        Size = c.Int(nullable: false),
                        TotalType = c.Int(nullable: false),
                        DateTotalTypeId = c.Int(nullable: false),
                        ShowTimeframe = c.Boolean(nullable: false),
                        AutoSizeWidth = c.Boolean(nullable: false),
                        isPublic = c.Boolean(nullable: false),
                        ShowOnGraph = c.Boolean(nullable: false),
                        CustomFormFieldId = c.Int(nullable: false),
                        GridFieldId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Reports", t => t.ReportId, cascadeDelete: true)
                .ForeignKey("dbo.CustomFields", t => t.CustomFieldId)
                .ForeignKey("dbo.CustomFormFields", t => t.CustomFormFieldId)
                .Index(t => t.ReportId)
                .Index(t => t.CustomFieldId)
                .Index(t => t.CustomFormFieldId);
        }

        public override void Down()
        {
            // Indexes are removed before their foreign keys, and both before the tables, following
            // the reverse of Up.
            this.DropIndex("dbo.ReportColumns", new[] { "CustomFormFieldId" });
            this.DropIndex("dbo.ReportColumns", new[] { "CustomFieldId" });
            this.DropIndex("dbo.ReportColumns", new[] { "ReportId" });
            this.DropIndex("dbo.ReportConditions", new[] { "CustomFormFieldId" });
            this.DropIndex("dbo.ReportConditions", new[] { "CustomFieldId" });
            this.DropIndex("dbo.ReportConditions", new[] { "ReportId" });
            this.DropForeignKey("dbo.ReportColumns", "CustomFormFieldId", "dbo.CustomFormFields");
            this.DropForeignKey("dbo.ReportColumns", "CustomFieldId", "dbo.CustomFields");
            this.DropForeignKey("dbo.ReportColumns", "ReportId", "dbo.Reports");
            this.DropForeignKey("dbo.ReportConditions", "CustomFormFieldId", "dbo.CustomFormFields");
            this.DropForeignKey("dbo.ReportConditions", "CustomFieldId", "dbo.CustomFields");
            this.DropForeignKey("dbo.ReportConditions", "ReportId", "dbo.Reports");
            // Child tables go before Reports, which they referenced.
            this.DropTable("dbo.ReportColumns");
            this.DropTable("dbo.ReportConditions");
            this.DropTable("dbo.Reports");
        }
    }
}
