namespace Requestor.Infrastructure.Repository.EF.Migrations {
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed class PortalItemTicketCategoriesAndViewRuleOperatorIsGreaterOrEqual : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata {
        public override void Up() {
            RenameTable("dbo.KbArticleInternalGroups", "InternalGroupKbArticles");
            RenameTable("dbo.KbCategoryInternalGroups", "InternalGroupKbCategories");
            RenameTable("dbo.ServiceInternalGroups", "InternalGroupServices");
            RenameTable("dbo.UserAdUserGroups", "AdUserGroupUsers");
            RenameTable("dbo.PortalItemUsers", "UserPortalItems");
            DropPrimaryKey("dbo.InternalGroupKbArticles");
            DropPrimaryKey("dbo.InternalGroupKbCategories");
            DropPrimaryKey("dbo.InternalGroupServices");
            DropPrimaryKey("dbo.AdUserGroupUsers");
            DropPrimaryKey("dbo.UserPortalItems");
            CreateTable(
                "dbo.PortalItemCategoryItems",
                c => new
                    {
                        PortalItem_Id = c.Int(nullable: false),
                        CategoryItem_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.PortalItem_Id, t.CategoryItem_Id })
                .ForeignKey("dbo.PortalItems", t => t.PortalItem_Id, cascadeDelete: true)
                .ForeignKey("dbo.CategoryItems", t => t.CategoryItem_Id, cascadeDelete: true)
                .Index(t => t.PortalItem_Id)
                .Index(t => t.CategoryItem_Id);
            
            AddPrimaryKey("dbo.InternalGroupKbArticles", new[] { "InternalGroup_Id", "KbArticle_Id" });
            AddPrimaryKey("dbo.InternalGroupKbCategories", new[] { "InternalGroup_Id", "KbCategory_Id" });
            AddPrimaryKey("dbo.InternalGroupServices", new[] { "InternalGroup_Id", "Service_Id" });
            AddPrimaryKey("dbo.AdUserGroupUsers", new[] { "AdUserGroup_Id", "User_Id" });
            AddPrimaryKey("dbo.UserPortalItems", new[] { "User_Id", "PortalItem_Id" });
            Sql(@"UPDATE dbo.ViewRules SET RuleOperator = 15 FROM dbo.ViewRules WHERE RuleOperator = 3 AND RuleField IN (13, 33, 35, 16, 17, 22)");
            Sql(@"UPDATE dbo.ReportConditions SET Operator = 15 FROM dbo.ReportConditions WHERE Operator = 3 AND Field IN (13, 33, 35, 16, 17, 22)");
            Sql(@"UPDATE dbo.ViewRules SET dbo.ViewRules.RuleOperator = 15 FROM dbo.ViewRules INNER JOIN dbo.CustomFields ON dbo.CustomFields.Id = dbo.ViewRules.CustomFieldId WHERE dbo.CustomFields.CustomFieldType = 10 AND RuleOperator = 3 AND RuleField = 100");
            Sql(@"UPDATE dbo.ReportConditions SET dbo.ReportConditions.Operator = 15 FROM dbo.ReportConditions INNER JOIN dbo.CustomFields ON dbo.CustomFields.Id = dbo.ReportConditions.CustomFieldId WHERE dbo.CustomFields.CustomFieldType = 10 AND Operator = 3 AND Field = 100");
            Sql(@"UPDATE dbo.ViewRules SET dbo.ViewRules.RuleOperator = 15 FROM dbo.ViewRules INNER JOIN dbo.CustomFormFields ON dbo.CustomFormFields.Id = dbo.ViewRules.CustomFormFieldId WHERE dbo.CustomFormFields.Type = 10 AND RuleOperator = 3 AND RuleField = 101");
            Sql(@"UPDATE dbo.ReportConditions SET dbo.ReportConditions.Operator = 15 FROM dbo.ReportConditions INNER JOIN dbo.CustomFormFields ON dbo.CustomFormFields.Id = dbo.ReportConditions.CustomFormFieldId WHERE dbo.CustomFormFields.Type = 10 AND Operator = 3 AND Field = 101");
            Sql(@"UPDATE dbo.TicketConditions SET ConditionOperator = 11 FROM dbo.TicketConditions WHERE ConditionOperator = 3 AND ConditionField = 13");
        }
        
        public override void Down() {
            DropForeignKey("dbo.PortalItemCategoryItems", "CategoryItem_Id", "dbo.CategoryItems");
            DropForeignKey("dbo.PortalItemCategoryItems", "PortalItem_Id", "dbo.PortalItems");
            DropIndex("dbo.PortalItemCategoryItems", new[] { "CategoryItem_Id" });
            DropIndex("dbo.PortalItemCategoryItems", new[] { "PortalItem_Id" });
            DropPrimaryKey("dbo.UserPortalItems");
            DropPrimaryKey("dbo.AdUserGroupUsers");
            DropPrimaryKey("dbo.InternalGroupServices");
            DropPrimaryKey("dbo.InternalGroupKbCategories");
            DropPrimaryKey("dbo.InternalGroupKbArticles");
            DropTable("dbo.PortalItemCategoryItems");
            AddPrimaryKey("dbo.UserPortalItems", new[] { "PortalItem_Id", "User_Id" });
            AddPrimaryKey("dbo.AdUserGroupUsers", new[] { "User_Id", "AdUserGroup_Id" });
            AddPrimaryKey("dbo.InternalGroupServices", new[] { "Service_Id", "InternalGroup_Id" });
            AddPrimaryKey("dbo.InternalGroupKbCategories", new[] { "KbCategory_Id", "InternalGroup_Id" });
            AddPrimaryKey("dbo.InternalGroupKbArticles", new[] { "KbArticle_Id", "InternalGroup_Id" });
            RenameTable("dbo.UserPortalItems", "PortalItemUsers");
            RenameTable("dbo.AdUserGroupUsers", "UserAdUserGroups");
            RenameTable("dbo.InternalGroupServices", "ServiceInternalGroups");
            RenameTable("dbo.InternalGroupKbCategories", "KbCategoryInternalGroups");
            RenameTable("dbo.InternalGroupKbArticles", "KbArticleInternalGroups");
            Sql(@"UPDATE dbo.ViewRules SET RuleOperator = 3 FROM dbo.ViewRules WHERE RuleOperator = 15 AND RuleField IN (13, 33, 35, 16, 17, 22)");
            Sql(@"UPDATE dbo.ReportConditions SET Operator = 3 FROM dbo.ReportConditions WHERE Operator = 15 AND Field IN (13, 33, 35, 16, 17, 22)");
            Sql(@"UPDATE dbo.ViewRules SET dbo.ViewRules.RuleOperator = 3 FROM dbo.ViewRules INNER JOIN dbo.CustomFields ON dbo.CustomFields.Id = dbo.ViewRules.CustomFieldId WHERE dbo.CustomFields.CustomFieldType = 10 AND RuleOperator = 15 AND RuleField = 100");
            Sql(@"UPDATE dbo.ReportConditions SET dbo.ReportConditions.Operator = 3 FROM dbo.ReportConditions INNER JOIN dbo.CustomFields ON dbo.CustomFields.Id = dbo.ReportConditions.CustomFieldId WHERE dbo.CustomFields.CustomFieldType = 10 AND Operator = 15 AND Field = 100");
            Sql(@"UPDATE dbo.ViewRules SET dbo.ViewRules.RuleOperator = 3 FROM dbo.ViewRules INNER JOIN dbo.CustomFormFields ON dbo.CustomFormFields.Id = dbo.ViewRules.CustomFormFieldId WHERE dbo.CustomFormFields.Type = 10 AND RuleOperator = 15 AND RuleField = 101");
            Sql(@"UPDATE dbo.ReportConditions SET dbo.ReportConditions.Operator = 3 FROM dbo.ReportConditions INNER JOIN dbo.CustomFormFields ON dbo.CustomFormFields.Id = dbo.ReportConditions.CustomFormFieldId WHERE dbo.CustomFormFields.Type = 10 AND Operator = 15 AND Field = 101");
            Sql(@"UPDATE dbo.TicketConditions SET ConditionOperator = 3 FROM dbo.TicketConditions WHERE ConditionOperator = 11 AND ConditionField = 13");
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id { get { return "202003092057427_PortalItemTicketCategoriesAndViewRuleOperatorIsGreaterOrEqual"; } }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source { get { return null; } }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target { get { return Resources.GetString("Target"); } }

        System.Resources.ResourceManager Resources { get; } = new System.Resources.ResourceManager(typeof(PortalItemTicketCategoriesAndViewRuleOperatorIsGreaterOrEqual));
    }
}
