/*
 * Defines an Entity Framework 6 schema migration that adds satisfaction ratings and surveys to an
 * existing ticket database. Up creates thirteen tables with their keys, foreign keys and indexes.
 * Down removes them by dropping every foreign key, then every index, then every table. The new
 * tables hang off dbo.Tickets, dbo.TicketMessages and dbo.Services, which Up does not create, so
 * those tables must already exist. The migration runner calls Up when moving past this migration
 * and Down when rolling back before it; the other half of the partial class supplies the
 * migration's identity and stored model snapshot.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class SurveyAndSatisfaction : DbMigration
    {
        /// <summary>
        /// Each CreateTable call names the table and lists its columns with their nullability,
        /// sizes and identity flags. It then chains that table's primary key, foreign keys and
        /// indexes. Columns declared without nullable: false, such as a plain c.String() or
        /// c.Int(), become nullable in the database.
        /// </summary>
        public override void Up()
        {
            // Root table for satisfaction definitions, with a database-generated Id. The user and
            // agency references here are non-null int columns with no foreign key declared, so the
            // database does not check them against any other table. Anonymous and Anonymous1 are
            // two separate non-null bit columns.
            CreateTable(
                "dbo.Satisfactions",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Anonymous = c.Boolean(nullable: false),
                        Name = c.String(),
                        CreatedOn = c.DateTime(nullable: false),
                        Creator_Id = c.Int(nullable: false),
                        Updater_Id = c.Int(nullable: false),
                        IsDeletable = c.Boolean(nullable: false),
                        Deleter_Id = c.Int(nullable: false),
                        Deleted = c.Boolean(nullable: false),
                        Locked = c.Boolean(nullable: false),
                        Browser = c.Boolean(nullable: false),
                        Language = c.String(maxLength: 256),
                        Modified = c.Boolean(nullable: false),
                        Agency_Id = c.Int(nullable: false),
                        UId = c.String(),
                        Title = c.String(),
                        Question = c.String(),
                        Directions = c.String(),
                        Uuid = c.String(),
                        Identifier = c.String(),
                        LogIpAddress = c.Boolean(nullable: false),
                        Anonymous1 = c.Boolean(nullable: false),
                        OnTicketView = c.Boolean(nullable: false),
                        OnTicketHistoricView = c.Boolean(nullable: false),
                        ViewableByRequesters = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // Each option belongs to one satisfaction, and deleting a satisfaction deletes its
            // options through the cascade. Score is a non-null double and Ordinal a non-null int.
            // Icon is an unbounded, nullable binary column.
            CreateTable(
                "dbo.SatisfactionOptions",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        SatisfactionId = c.Int(nullable: false),
                        Name = c.String(maxLength: 256),
                        Directions = c.String(),
                        Icon = c.Binary(),
                        Score = c.Double(nullable: false),
                        Ordinal = c.Int(nullable: false),
                        Exclusive = c.Boolean(nullable: false),
                        ExclusiveMessage = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Satisfactions", t => t.SatisfactionId, cascadeDelete: true)
                .Index(t => t.SatisfactionId);
            
            // Stores one rating of a ticket message. The composite key allows one row per
            // satisfaction and message pair; for example, satisfaction 3 on message 17 can be
            // stored only once. Only the message foreign key cascades, so deleting a message
            // removes its ratings. A satisfaction or option that still has ratings here cannot be
            // deleted. Deleting a satisfaction cascades into its options, so that delete also
            // fails while any of those options are referenced from this table. UrlHash is a
            // non-unicode string of at most 184 characters and has no index.
            CreateTable(
                "dbo.TicketMessageSatisfactions",
                c => new
                    {
                        SatisfactionId = c.Int(nullable: false),
                        TicketMessageId = c.Int(nullable: false),
                        SatisfactionOptionId = c.Int(nullable: false),
                        ScoredOn = c.DateTime(nullable: false),
                        Score = c.Double(nullable: false),
                        UrlHash = c.String(maxLength: 184, unicode: false),
                        ViaEmail = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => new { t.SatisfactionId, t.TicketMessageId })
                .ForeignKey("dbo.Satisfactions", t => t.SatisfactionId, cascadeDelete: false)
                .ForeignKey("dbo.TicketMessages", t => t.TicketMessageId, cascadeDelete: true)
                .ForeignKey("dbo.SatisfactionOptions", t => t.SatisfactionOptionId, cascadeDelete: false)
                .Index(t => t.SatisfactionId)
                .Index(t => t.TicketMessageId)
                .Index(t => t.SatisfactionOptionId);
            
            // Same shape as the message ratings, but for whole tickets: one row per satisfaction
            // and ticket, removed when the ticket is removed. UrlHash is nullable yet has a unique
            // index. SQL Server treats NULL as a value in a unique index, so at most one row may
            // leave it null. InteractionOn is the only nullable date in this table.
            CreateTable(
                "dbo.TicketSatisfactions",
                c => new
                    {
                        SatisfactionId = c.Int(nullable: false),
                        TicketId = c.Int(nullable: false),
                        SatisfactionOptionId = c.Int(nullable: false),
                        CreatedOn = c.DateTime(nullable: false),
                        Score = c.Double(nullable: false),
                        UrlHash = c.String(maxLength: 36),
                        Viewed = c.Boolean(nullable: false),
                        HasComment = c.Boolean(nullable: false),
                        InteractionOn = c.DateTime(),
                    })
                .PrimaryKey(t => new { t.SatisfactionId, t.TicketId })
                .ForeignKey("dbo.Satisfactions", t => t.SatisfactionId, cascadeDelete: false)
                .ForeignKey("dbo.Tickets", t => t.TicketId, cascadeDelete: true)
                .ForeignKey("dbo.SatisfactionOptions", t => t.SatisfactionOptionId, cascadeDelete: false)
                .Index(t => t.SatisfactionId)
                .Index(t => t.TicketId)
                .Index(t => t.SatisfactionOptionId)
                .Index(t => t.UrlHash, unique: true);
            
            // Unlike Satisfactions, the creator, updater and deleter columns here are required
            // strings of up to 128 characters. Name, Uid and Title are also required. No foreign
            // keys are declared for these columns or for Agency_Id.
            CreateTable(
                "dbo.Surveys",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Anonymous = c.Boolean(nullable: false),
                        Name = c.String(nullable: false, maxLength: 256),
                        CreatedOn = c.DateTime(nullable: false),
                        Creator_Id = c.String(nullable: false, maxLength: 128),
                        Updater_Id = c.String(nullable: false, maxLength: 128),
                        IsDeletable = c.Boolean(nullable: false),
                        Deleter_Id = c.String(nullable: false, maxLength: 128),
                        Deleted = c.Boolean(nullable: false),
                        Locked = c.Boolean(nullable: false),
                        Browser = c.Boolean(nullable: false),
                        Language = c.String(maxLength: 128),
                        Modified = c.Boolean(nullable: false),
                        Agency_Id = c.Int(nullable: false),
                        Uid = c.String(nullable: false, maxLength: 128),
                        Title = c.String(nullable: false),
                        Description = c.String(),
                        Ordinal = c.Int(nullable: false),
                        DeleteProtected = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // Holds one survey instance sent for a ticket, with its own identity key. Neither
            // foreign key cascades, so a survey or ticket that has instances cannot be deleted
            // until those instances are removed. UrlHash is required and unique, so every instance
            // needs a distinct value. Completed stays null until it is set.
            CreateTable(
                "dbo.SurveyData",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        SurveyId = c.Int(nullable: false),
                        TicketId = c.Int(nullable: false),
                        CreatedOn = c.DateTime(nullable: false),
                        UrlHash = c.String(nullable: false, maxLength: 36),
                        CreatedBy = c.String(nullable: false, maxLength: 128),
                        Viewed = c.Boolean(nullable: false),
                        ViaEmail = c.Boolean(nullable: false),
                        Completed = c.DateTime(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Surveys", t => t.SurveyId, cascadeDelete: false)
                .ForeignKey("dbo.Tickets", t => t.TicketId, cascadeDelete: false)
                .Index(t => t.SurveyId)
                .Index(t => t.TicketId)
                .Index(t => t.UrlHash, unique: true);
            
            // Holds an answer to one question within one survey instance; the composite key allows
            // one row per question and instance. ShortAnswer holds the free-text value. The same
            // key pair is the target of a composite foreign key from SurveyQuestionItemData.
            CreateTable(
                "dbo.SurveyQuestionData",
                c => new
                    {
                        SurveyQuestionId = c.Int(nullable: false),
                        SurveyDataId = c.Int(nullable: false),
                        ShortAnswer = c.String(),
                    })
                .PrimaryKey(t => new { t.SurveyQuestionId, t.SurveyDataId })
                .ForeignKey("dbo.SurveyData", t => t.SurveyDataId, cascadeDelete: false)
                .ForeignKey("dbo.SurveyQuestions", t => t.SurveyQuestionId, cascadeDelete: false)
                .Index(t => t.SurveyQuestionId)
                .Index(t => t.SurveyDataId);
            
            // Questions of a survey, ordered by Ordinal. Type, ShortAnswer, Columns and ListType
            // are nullable. A row therefore needs only its survey and ordinal; its text fields are
            // optional.
            CreateTable(
                "dbo.SurveyQuestions",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        SurveyId = c.Int(nullable: false),
                        Type = c.Int(),
                        Description = c.String(maxLength: 200),
                        Label = c.String(),
                        ShortAnswer = c.Boolean(),
                        Ordinal = c.Int(nullable: false),
                        Columns = c.Int(),
                        ListType = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Surveys", t => t.SurveyId, cascadeDelete: false)
                .Index(t => t.SurveyId);
            
            // Columns attached to a question, each with an optional Ordinal and Text. Because the
            // foreign key does not cascade, a question cannot be deleted while columns still
            // reference it.
            CreateTable(
                "dbo.SurveyQuestionItemColumns",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        SurveyQuestionId = c.Int(nullable: false),
                        Ordinal = c.Int(),
                        Text = c.String(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.SurveyQuestions", t => t.SurveyQuestionId, cascadeDelete: false)
                .Index(t => t.SurveyQuestionId);
            
            // Answer cells at the finest grain: the four-part key allows one row per question,
            // instance, item and column. The composite foreign key to SurveyQuestionData means an
            // item answer can exist only when the answer row for the same question and instance
            // exists. The separate single-column keys also tie each part to its own table. No
            // foreign key here cascades, so these rows must be deleted before their parent rows.
            CreateTable(
                "dbo.SurveyQuestionItemData",
                c => new
                    {
                        SurveyQuestionId = c.Int(nullable: false),
                        SurveyDataId = c.Int(nullable: false),
                        SurveyQuestionItemId = c.Int(nullable: false),
                        SurveyQuestionItemColumnId = c.Int(nullable: false),
                        Text = c.String(),
                    })
                .PrimaryKey(t => new { t.SurveyQuestionId, t.SurveyDataId, t.SurveyQuestionItemId, t.SurveyQuestionItemColumnId })
                .ForeignKey("dbo.SurveyQuestionData", t => new { t.SurveyQuestionId, t.SurveyDataId }, cascadeDelete: false)
                .ForeignKey("dbo.SurveyData", t => t.SurveyDataId, cascadeDelete: false)
                .ForeignKey("dbo.SurveyQuestions", t => t.SurveyQuestionId, cascadeDelete: false)
                .ForeignKey("dbo.SurveyQuestionItemColumns", t => t.SurveyQuestionItemColumnId, cascadeDelete: false)
                .ForeignKey("dbo.SurveyQuestionItems", t => t.SurveyQuestionItemId, cascadeDelete: false)
                .Index(t => t.SurveyQuestionId)
                .Index(t => new { t.SurveyQuestionId, t.SurveyDataId })
                .Index(t => t.SurveyDataId)
                .Index(t => t.SurveyQuestionItemId)
                .Index(t => t.SurveyQuestionItemColumnId);
            
            // Items belong to a question through SurveyFieldId, which references
            // SurveyQuestions.Id despite its name. Selected and OtherField are required flags, and
            // Ordinal orders the items within a question.
            CreateTable(
                "dbo.SurveyQuestionItems",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        SurveyFieldId = c.Int(nullable: false),
                        Text = c.String(),
                        Selected = c.Boolean(nullable: false),
                        OtherField = c.Boolean(nullable: false),
                        Ordinal = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.SurveyQuestions", t => t.SurveyFieldId, cascadeDelete: false)
                .Index(t => t.SurveyFieldId);
            
            // Many-to-many link between satisfactions and services. Both keys cascade, so removing
            // either side removes its link rows. The composite key stops the same pair from being
            // linked twice.
            CreateTable(
                "dbo.SatisfactionServices",
                c => new
                    {
                        Satisfaction_Id = c.Int(nullable: false),
                        Service_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Satisfaction_Id, t.Service_Id })
                .ForeignKey("dbo.Satisfactions", t => t.Satisfaction_Id, cascadeDelete: true)
                .ForeignKey("dbo.Services", t => t.Service_Id, cascadeDelete: true)
                .Index(t => t.Satisfaction_Id)
                .Index(t => t.Service_Id);
            
            // Same link pattern for surveys and services: both sides cascade, and each pair
            // appears once.
            CreateTable(
                "dbo.SurveyServices",
                c => new
                    {
                        Survey_Id = c.Int(nullable: false),
                        Service_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Survey_Id, t.Service_Id })
                .ForeignKey("dbo.Surveys", t => t.Survey_Id, cascadeDelete: true)
                .ForeignKey("dbo.Services", t => t.Service_Id, cascadeDelete: true)
                .Index(t => t.Survey_Id)
                .Index(t => t.Service_Id);
            
        }
        
        /// <summary>
        /// Reverses Up in three passes: all foreign keys first, then all indexes, then all tables.
        /// Dropping the constraints before any table means no later DropTable fails on a table
        /// still referenced by another, so the table order does not matter. Each call must name the
        /// same table, columns and referenced table as in Up, so that the generated constraint and
        /// index names match.
        /// </summary>
        public override void Down()
        {
            // Includes the foreign keys to dbo.Tickets, dbo.TicketMessages and dbo.Services. Only
            // these constraints are removed; the referenced tables remain.
            DropForeignKey("dbo.SurveyData", "TicketId", "dbo.Tickets");
            DropForeignKey("dbo.SurveyQuestionData", "SurveyQuestionId", "dbo.SurveyQuestions");
            DropForeignKey("dbo.SurveyQuestions", "SurveyId", "dbo.Surveys");
            DropForeignKey("dbo.SurveyQuestionItemData", "SurveyQuestionItemColumnId", "dbo.SurveyQuestionItemColumns");
            DropForeignKey("dbo.SurveyQuestionItemData", "SurveyQuestionItemId", "dbo.SurveyQuestionItems");
            DropForeignKey("dbo.SurveyQuestionItems", "SurveyFieldId", "dbo.SurveyQuestions");
            // The composite key is dropped by passing both columns in the same order as in Up.
            DropForeignKey("dbo.SurveyQuestionItemData", new[] { "SurveyQuestionId", "SurveyDataId" }, "dbo.SurveyQuestionData");
            DropForeignKey("dbo.SurveyQuestionItemData", "SurveyQuestionId", "dbo.SurveyQuestions");
            DropForeignKey("dbo.SurveyQuestionItemData", "SurveyDataId", "dbo.SurveyData");
            DropForeignKey("dbo.SurveyQuestionItemColumns", "SurveyQuestionId", "dbo.SurveyQuestions");
            DropForeignKey("dbo.SurveyQuestionData", "SurveyDataId", "dbo.SurveyData");
            DropForeignKey("dbo.SurveyData", "SurveyId", "dbo.Surveys");
            DropForeignKey("dbo.SurveyServices", "Service_Id", "dbo.Services");
            DropForeignKey("dbo.SurveyServices", "Survey_Id", "dbo.Surveys");
            DropForeignKey("dbo.SatisfactionServices", "Service_Id", "dbo.Services");
            DropForeignKey("dbo.SatisfactionServices", "Satisfaction_Id", "dbo.Satisfactions");
            DropForeignKey("dbo.TicketSatisfactions", "TicketId", "dbo.Tickets");
            DropForeignKey("dbo.TicketSatisfactions", "SatisfactionOptionId", "dbo.SatisfactionOptions");
            DropForeignKey("dbo.TicketSatisfactions", "SatisfactionId", "dbo.Satisfactions");
            DropForeignKey("dbo.TicketMessageSatisfactions", "TicketMessageId", "dbo.TicketMessages");
            DropForeignKey("dbo.TicketMessageSatisfactions", "SatisfactionOptionId", "dbo.SatisfactionOptions");
            DropForeignKey("dbo.TicketMessageSatisfactions", "SatisfactionId", "dbo.Satisfactions");
            DropForeignKey("dbo.SatisfactionOptions", "SatisfactionId", "dbo.Satisfactions");
            // Index drops come after the foreign keys that use those columns.
            DropIndex("dbo.SurveyServices", new[] { "Service_Id" });
            DropIndex("dbo.SurveyServices", new[] { "Survey_Id" });
            DropIndex("dbo.SatisfactionServices", new[] { "Service_Id" });
            DropIndex("dbo.SatisfactionServices", new[] { "Satisfaction_Id" });
            DropIndex("dbo.SurveyQuestionItems", new[] { "SurveyFieldId" });
            DropIndex("dbo.SurveyQuestionItemData", new[] { "SurveyQuestionItemColumnId" });
            DropIndex("dbo.SurveyQuestionItemData", new[] { "SurveyQuestionItemId" });
            DropIndex("dbo.SurveyQuestionItemData", new[] { "SurveyDataId" });
            DropIndex("dbo.SurveyQuestionItemData", new[] { "SurveyQuestionId", "SurveyDataId" });
            DropIndex("dbo.SurveyQuestionItemData", new[] { "SurveyQuestionId" });
            DropIndex("dbo.SurveyQuestionItemColumns", new[] { "SurveyQuestionId" });
            DropIndex("dbo.SurveyQuestions", new[] { "SurveyId" });
            DropIndex("dbo.SurveyQuestionData", new[] { "SurveyDataId" });
            DropIndex("dbo.SurveyQuestionData", new[] { "SurveyQuestionId" });
            // Drops the unique UrlHash index. Together with the one on TicketSatisfactions below,
            // these are the only unique indexes this migration creates.
            DropIndex("dbo.SurveyData", new[] { "UrlHash" });
            DropIndex("dbo.SurveyData", new[] { "TicketId" });
            DropIndex("dbo.SurveyData", new[] { "SurveyId" });
            DropIndex("dbo.TicketSatisfactions", new[] { "UrlHash" });
            DropIndex("dbo.TicketSatisfactions", new[] { "SatisfactionOptionId" });
            DropIndex("dbo.TicketSatisfactions", new[] { "TicketId" });
            DropIndex("dbo.TicketSatisfactions", new[] { "SatisfactionId" });
            DropIndex("dbo.TicketMessageSatisfactions", new[] { "SatisfactionOptionId" });
            DropIndex("dbo.TicketMessageSatisfactions", new[] { "TicketMessageId" });
            DropIndex("dbo.TicketMessageSatisfactions", new[] { "SatisfactionId" });
            DropIndex("dbo.SatisfactionOptions", new[] { "SatisfactionId" });
            // Tables are dropped last; with no constraints left between them, each drop stands
            // alone.
            DropTable("dbo.SurveyServices");
            DropTable("dbo.SatisfactionServices");
            DropTable("dbo.SurveyQuestionItems");
            DropTable("dbo.SurveyQuestionItemData");
            DropTable("dbo.SurveyQuestionItemColumns");
            DropTable("dbo.SurveyQuestions");
            DropTable("dbo.SurveyQuestionData");
            DropTable("dbo.SurveyData");
            DropTable("dbo.Surveys");
            DropTable("dbo.TicketSatisfactions");
            DropTable("dbo.TicketMessageSatisfactions");
            DropTable("dbo.SatisfactionOptions");
            DropTable("dbo.Satisfactions");
        }
    }
}
