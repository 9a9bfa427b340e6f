/*
 * Reshapes the view schema. View sharing moves from three flags and one operator group column on
 * Views to a ShareType code plus link tables. Rule values move out of ViewRules into a child
 * ViewRuleValues table, and rules gain a self-reference so they can hang under a parent rule. Up
 * creates the new tables and columns first, then copies and rewrites existing rows with Sql, and
 * only then drops the old columns, because the Sql steps read those columns. Down undoes the
 * schema changes in roughly reverse order. The other part of the partial class supplies the
 * migration Id and the Target model read from resources.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class BranchNewViews : DbMigration
    {
        /// <summary>
        /// Order matters: each Sql step reads columns that a later DropColumn removes, and the
        /// Tickets changes run last through ViewRuleUpdate_Up1.
        /// </summary>
        public override void Up()
        {
            // The composite key lets a user appear once per view, and cascade delete removes these
            // rows together with their view.
            CreateTable(
                "dbo.ViewShareUsers",
                c => new
                    {
                        UserProviderKey = c.String(nullable: false, maxLength: 184, unicode: false),
                        ViewId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.UserProviderKey, t.ViewId })
                .ForeignKey("dbo.Views", t => t.ViewId, cascadeDelete: true)
                .Index(t => t.ViewId);
            
            // Holds one row per rule value; Id is an identity, so the copy below leaves it out and
            // lets the database number the rows.
            CreateTable(
                "dbo.ViewRuleValues",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        RuleValueInt = c.Int(),
                        RuleValueLong = c.Long(),
                        RuleValueString = c.String(),
                        RuleValueDateTime = c.DateTime(),
                        RuleValueDecimal = c.Double(),
                        RuleValueBoolean = c.Boolean(),
                        RuleValueSpecial = c.Int(),
                        ViewRuleId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.ViewRules", t => t.ViewRuleId, cascadeDelete: true)
                .Index(t => t.ViewRuleId);
            
            // Same key shape as ViewShareUsers, but each row also carries PermissionSet, SharedBy
            // and IsMember, all non-nullable.
            CreateTable(
                "dbo.ViewUsers",
                c => new
                    {
                        UserProviderKey = c.String(nullable: false, maxLength: 184, unicode: false),
                        ViewId = c.Int(nullable: false),
                        PermissionSet = c.Int(nullable: false),
                        SharedBy = c.Int(nullable: false),
                        IsMember = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => new { t.UserProviderKey, t.ViewId })
                .ForeignKey("dbo.Views", t => t.ViewId, cascadeDelete: true)
                .Index(t => t.ViewId);
            
            // Pure join table; the composite key rejects a duplicate view and customer pair, and
            // each side gets its own index.
            CreateTable(
                "dbo.ViewCustomers",
                c => new
                    {
                        View_ViewId = c.Int(nullable: false),
                        Customer_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.View_ViewId, t.Customer_Id })
                .ForeignKey("dbo.Views", t => t.View_ViewId, cascadeDelete: true)
                .ForeignKey("dbo.Customers", t => t.Customer_Id, cascadeDelete: true)
                .Index(t => t.View_ViewId)
                .Index(t => t.Customer_Id);
            
            CreateTable(
                "dbo.ViewInternalGroups",
                c => new
                    {
                        View_ViewId = c.Int(nullable: false),
                        InternalGroup_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.View_ViewId, t.InternalGroup_Id })
                .ForeignKey("dbo.Views", t => t.View_ViewId, cascadeDelete: true)
                .ForeignKey("dbo.InternalGroups", t => t.InternalGroup_Id, cascadeDelete: true)
                .Index(t => t.View_ViewId)
                .Index(t => t.InternalGroup_Id);
            
            CreateTable(
                "dbo.ViewOperatorGroups",
                c => new
                    {
                        View_ViewId = c.Int(nullable: false),
                        OperatorGroup_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.View_ViewId, t.OperatorGroup_Id })
                .ForeignKey("dbo.Views", t => t.View_ViewId, cascadeDelete: true)
                .ForeignKey("dbo.OperatorGroups", t => t.OperatorGroup_Id, cascadeDelete: true)
                .Index(t => t.View_ViewId)
                .Index(t => t.OperatorGroup_Id);
            
            // These columns are non-nullable on a table that already has rows; rows that none of
            // the UPDATEs below match keep the value the column was added with.
            AddColumn("dbo.Views", "BaseTicketSet", c => c.Int(nullable: false));
            AddColumn("dbo.Views", "ShareType", c => c.Int(nullable: false));
            AddColumn("dbo.Views", "Archive", c => c.Boolean(nullable: false));
            // Nullable, so a rule without a parent keeps NULL here.
            AddColumn("dbo.ViewRules", "ParentViewRuleId", c => c.Int());
            CreateIndex("dbo.ViewRules", "ParentViewRuleId");
            // Self-reference: a rule's parent is another row of ViewRules.
            AddForeignKey("dbo.ViewRules", "ParentViewRuleId", "dbo.ViewRules", "ViewRuleId");
            // The three flags are read here before they are dropped further down, so these steps
            // must stay above those DropColumn calls.
            Sql("UPDATE dbo.Views SET BaseTicketSet = 0, ShareType = 1 WHERE IsPersonal = 1");
            Sql("UPDATE dbo.Views SET BaseTicketSet = 0, ShareType = 4 WHERE IsForAllOperators = 1");
            Sql("UPDATE dbo.Views SET BaseTicketSet = 0, ShareType = 5 WHERE IsForOperatorGroup = 1");
            Sql("UPDATE dbo.Views SET UserProviderKey = '%ADMIN%' WHERE UserProviderKey IS NULL");
            // Copies the old single operator group of each ShareType 5 view into the link table
            // before Views.OperatorGroup_Id is dropped.
            Sql("INSERT INTO dbo.ViewOperatorGroups (View_ViewId, OperatorGroup_Id) SELECT ViewId, OperatorGroup_Id FROM dbo.Views WHERE ShareType = 5");
            // Copies one value row per existing rule. RuleValueSpecial is not in the column list,
            // so every copied row starts with it NULL, which the later RuleValueSpecial IS NULL
            // test depends on.
            Sql(
                @"INSERT INTO dbo.ViewRuleValues (RuleValueInt,RuleValueLong,RuleValueString,RuleValueDateTime,RuleValueDecimal,RuleValueBoolean,ViewRuleId) 
                SELECT RuleValueInt, RuleValueLong, RuleValueString, RuleValueDateTime, RuleValueDecimal, RuleValueBoolean, ViewRuleId FROM dbo.ViewRules");

            // Example: view 3 has rule 10 with IsAND = 1 and rules 11 and 12 with IsAND = 0; 11
            // and 12 get parent 10. If a view has no IsAND = 1 rule, the subquery yields NULL and
            // its rules stay without a parent.
            Sql("UPDATE dbo.ViewRules SET ParentViewRuleId = (SELECT TOP 1 ViewRuleId FROM dbo.ViewRules AS slV WHERE slV.ViewId = dbo.ViewRules.ViewId AND IsAND = 1 ) WHERE IsAND = 0");
            // Continuing the example: among rules with a parent, the smallest id per view is 11,
            // so rule 11 gets IsAND = 1. Rule 10 still has no parent and is not matched here.
            Sql(@"UPDATE [dbo].[ViewRules] SET IsAND = 1 WHERE [ViewRuleId] IN(SELECT [ViewRuleId] = Min([ViewRuleId])
  FROM [dbo].[ViewRules]
  WHERE [ParentViewRuleId] IS NOT NULL
  GROUP BY ViewId)");
            // Moves the marker string into RuleValueSpecial and clears the string, so only the
            // special code carries it from now on.
            Sql("UPDATE dbo.ViewRuleValues SET RuleValueSpecial = 2, RuleValueString = NULL WHERE RuleValueString = 'CURRENT_OPERATORGROUPS'");
            // Runs after the CURRENT_OPERATORGROUPS step. A RuleField 8 value whose string was
            // cleared there keeps its special value 2.
            Sql("UPDATE dbo.ViewRuleValues SET RuleValueSpecial = 7 WHERE RuleValueString IS NULL AND RuleValueSpecial IS NULL AND ViewRuleId IN (SELECT ViewRuleId FROM [dbo].[ViewRules] WHERE RuleField = 8)");
            // For RuleField 5, 15 and 7 the test is on RuleValueInt instead of the string; these
            // values do not check RuleValueSpecial, so a row already set above would be
            // overwritten with 7.
            Sql("UPDATE dbo.ViewRuleValues SET RuleValueSpecial = 7 WHERE RuleValueInt IS NULL AND ViewRuleId IN (SELECT ViewRuleId FROM [dbo].[ViewRules] WHERE RuleField = 5)");
            Sql("UPDATE dbo.ViewRuleValues SET RuleValueSpecial = 7 WHERE RuleValueInt IS NULL AND ViewRuleId IN (SELECT ViewRuleId FROM [dbo].[ViewRules] WHERE RuleField = 15)");
            Sql("UPDATE dbo.ViewRuleValues SET RuleValueSpecial = 7 WHERE RuleValueInt IS NULL AND ViewRuleId IN (SELECT ViewRuleId FROM [dbo].[ViewRules] WHERE RuleField = 7)");
            // Runs after the RuleField 8 step. A CURRENT_USER string was still present there, so
            // that row was skipped and gets 1 here, not 7.
            Sql("UPDATE dbo.ViewRuleValues SET RuleValueSpecial = 1, RuleValueString = NULL WHERE RuleValueString = 'CURRENT_USER'");
            RenameColumn(table: "dbo.ViewRules", name: "Order", newName: "Index");
            // The foreign key and index on Views.OperatorGroup_Id go before the column itself,
            // since SQL Server will not drop a column that a constraint or index still uses.
            DropForeignKey("dbo.Views", "OperatorGroup_Id", "dbo.OperatorGroups");
            DropForeignKey("dbo.ViewRuleValues", "Priority_Id", "dbo.Priorities");
            DropIndex("dbo.ViewRuleValues", new[] {"Priority_Id"});
            DropIndex("dbo.Views", new[] {"OperatorGroup_Id"});
            // From here on the old columns are gone; the data the Sql steps above copied now lives
            // only in ShareType, ViewOperatorGroups and ViewRuleValues.
            DropColumn("dbo.Views", "IsPersonal");
            DropColumn("dbo.Views", "IsForAllOperators");
            DropColumn("dbo.Views", "IsForOperatorGroup");
            DropColumn("dbo.Views", "Order");
            DropColumn("dbo.Views", "OperatorGroup_Id");
            DropColumn("dbo.ViewRules", "RuleValueInt");
            DropColumn("dbo.ViewRules", "RuleValueLong");
            DropColumn("dbo.ViewRules", "RuleValueString");
            DropColumn("dbo.ViewRules", "RuleValueDateTime");
            DropColumn("dbo.ViewRules", "RuleValueDecimal");
            DropColumn("dbo.ViewRules", "RuleValueBoolean");
            // The Tickets column changes run last.
            ViewRuleUpdate_Up1();
        }
        
        /// <summary>
        /// Down runs no Sql step. The columns it adds back get no data from ShareType or
        /// ViewRuleValues, and the rows in the dropped tables are lost.
        /// </summary>
        public override void Down()
        {
            RenameColumn(table: "dbo.ViewRules", name: "Index", newName: "Order");
            AddColumn("dbo.ViewRules", "RuleValueBoolean", c => c.Boolean());
            AddColumn("dbo.ViewRules", "RuleValueDecimal", c => c.Double());
            AddColumn("dbo.ViewRules", "RuleValueDateTime", c => c.DateTime());
            AddColumn("dbo.ViewRules", "RuleValueString", c => c.String());
            AddColumn("dbo.ViewRules", "RuleValueLong", c => c.Long());
            AddColumn("dbo.ViewRules", "RuleValueInt", c => c.Int());
            AddColumn("dbo.Views", "OperatorGroup_Id", c => c.Int());
            AddColumn("dbo.Views", "Order", c => c.Int(nullable: false));
            AddColumn("dbo.Views", "IsForOperatorGroup", c => c.Boolean(nullable: false));
            AddColumn("dbo.Views", "IsForAllOperators", c => c.Boolean(nullable: false));
            AddColumn("dbo.Views", "IsPersonal", c => c.Boolean(nullable: false));
            // Foreign keys are dropped first, so that the indexes, the ParentViewRuleId column and
            // the tables below can be dropped.
            DropForeignKey("dbo.ViewUsers", "ViewId", "dbo.Views");
            DropForeignKey("dbo.ViewRuleValues", "ViewRuleId", "dbo.ViewRules");
            DropForeignKey("dbo.ViewRules", "ParentViewRuleId", "dbo.ViewRules");
            DropForeignKey("dbo.ViewShareUsers", "ViewId", "dbo.Views");
            DropForeignKey("dbo.ViewOperatorGroups", "OperatorGroup_Id", "dbo.OperatorGroups");
            DropForeignKey("dbo.ViewOperatorGroups", "View_ViewId", "dbo.Views");
            DropForeignKey("dbo.ViewInternalGroups", "InternalGroup_Id", "dbo.InternalGroups");
            DropForeignKey("dbo.ViewInternalGroups", "View_ViewId", "dbo.Views");
            DropForeignKey("dbo.ViewCustomers", "Customer_Id", "dbo.Customers");
            DropForeignKey("dbo.ViewCustomers", "View_ViewId", "dbo.Views");
            DropIndex("dbo.ViewOperatorGroups", new[] {"OperatorGroup_Id"});
            DropIndex("dbo.ViewOperatorGroups", new[] {"View_ViewId"});
            DropIndex("dbo.ViewInternalGroups", new[] {"InternalGroup_Id"});
            DropIndex("dbo.ViewInternalGroups", new[] {"View_ViewId"});
            DropIndex("dbo.ViewCustomers", new[] {"Customer_Id"});
            DropIndex("dbo.ViewCustomers", new[] {"View_ViewId"});
            DropIndex("dbo.ViewUsers", new[] {"ViewId"});
            DropIndex("dbo.ViewRuleValues", new[] {"ViewRuleId"});
            DropIndex("dbo.ViewRules", new[] {"ParentViewRuleId"});
            DropIndex("dbo.ViewShareUsers", new[] {"ViewId"});
            // ParentViewRuleId can only go after its self-referencing key and its index were
            // dropped above.
            DropColumn("dbo.ViewRules", "ParentViewRuleId");
            DropColumn("dbo.Views", "Archive");
            DropColumn("dbo.Views", "ShareType");
            DropColumn("dbo.Views", "BaseTicketSet");
            // These tables can be dropped now because no foreign key points into or out of them
            // any more.
            DropTable("dbo.ViewOperatorGroups");
            DropTable("dbo.ViewInternalGroups");
            DropTable("dbo.ViewCustomers");
            DropTable("dbo.ViewUsers");
            DropTable("dbo.ViewRuleValues");
            DropTable("dbo.ViewShareUsers");
            // Views.OperatorGroup_Id was added back as nullable, so the index and foreign key can
            // be created even though existing rows hold NULL.
            CreateIndex("dbo.Views", "OperatorGroup_Id");
            AddForeignKey("dbo.Views", "OperatorGroup_Id", "dbo.OperatorGroups", "Id");
            // The Tickets changes are undone last.
            ViewRuleUpdate_Down1();
        }

        /// <summary>
        /// Archived is renamed to Closed before a new Archived is added, because the two columns
        /// cannot share a name. The new Archived is non-nullable, while ArchivedUTC allows NULL.
        /// </summary>
        private void ViewRuleUpdate_Up1()
        {
            RenameColumn(table: "dbo.Tickets", name: "Archived", newName: "Closed");
            RenameColumn(table: "dbo.Tickets", name: "ArchivedUTC", newName: "ClosedUTC");
            AddColumn("dbo.Tickets", "Archived", c => c.Boolean(nullable: false));
            AddColumn("dbo.Tickets", "ArchivedUTC", c => c.DateTime());
            CreateIndex("dbo.Tickets", "Closed");
            CreateIndex("dbo.Tickets", "Archived");
        }

        /// <summary>
        /// Mirror of ViewRuleUpdate_Up1. The indexes go before the columns, and the new Archived
        /// column must be dropped before Closed takes its name back.
        /// </summary>
        private void ViewRuleUpdate_Down1()
        {
            DropIndex("dbo.Tickets", new[] {"Archived"});
            DropIndex("dbo.Tickets", new[] {"Closed"});
            DropColumn("dbo.Tickets", "ArchivedUTC");
            DropColumn("dbo.Tickets", "Archived");
            RenameColumn(table: "dbo.Tickets", name: "Closed", newName: "Archived");
            RenameColumn(table: "dbo.Tickets", name: "ClosedUTC", newName: "ArchivedUTC");
        }
    }
}
