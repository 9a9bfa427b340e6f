/*
 * Lets a service link operators as well as end users. The end-user link table is renamed and gets
 * an IsOperator flag, and a new join table ties operator groups to services with cascade deletes.
 * Down undoes these steps in mirrored order.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ServiceOperatorsSubmitting : DbMigration
    {
        public override void Up()
        {
            RenameTable("dbo.ServiceEndUsers", "ServiceUsers");
            // The old two-column key is dropped here so that a three-column key can replace it
            // once IsOperator exists.
            DropPrimaryKey("dbo.ServiceUsers");
            CreateTable(
                "dbo.OperatorGroupServices",
                c => new
                    {
                        OperatorGroup_Id = c.Int(nullable: false),
                        Service_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.OperatorGroup_Id, t.Service_Id })
                .ForeignKey("dbo.OperatorGroups", t => t.OperatorGroup_Id, cascadeDelete: true)
                .ForeignKey("dbo.Services", t => t.Service_Id, cascadeDelete: true)
                .Index(t => t.OperatorGroup_Id)
                .Index(t => t.Service_Id);
            
            AddColumn("dbo.Services", "NewTicketOperatorsLimitedAccess", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.ServiceUsers", "IsOperator", c => c.Boolean(nullable: false, defaultValue: false));
            // IsOperator is part of the key, so one user can be linked to the same service once as
            // an end user and once as an operator. The column has to be added before this line.
            AddPrimaryKey("dbo.ServiceUsers", new[] { "UserProviderKey", "ServiceId", "IsOperator" });
        }
        
        public override void Down()
        {
            // The join table's foreign keys and indexes are removed before DropTable. The
            // ServiceUsers key is dropped before its IsOperator column, because that column is
            // part of the key.
            DropForeignKey("dbo.OperatorGroupServices", "Service_Id", "dbo.Services");
            DropForeignKey("dbo.OperatorGroupServices", "OperatorGroup_Id", "dbo.OperatorGroups");
            DropIndex("dbo.OperatorGroupServices", new[] { "Service_Id" });
            DropIndex("dbo.OperatorGroupServices", new[] { "OperatorGroup_Id" });
            DropPrimaryKey("dbo.ServiceUsers");
            DropColumn("dbo.ServiceUsers", "IsOperator");
            DropColumn("dbo.Services", "NewTicketOperatorsLimitedAccess");
            DropTable("dbo.OperatorGroupServices");
            AddPrimaryKey("dbo.ServiceUsers", new[] { "UserProviderKey", "ServiceId" });
            RenameTable("dbo.ServiceUsers", "ServiceEndUsers");
        }
    }
}
