/*
 * Changes the binding between users and customers from one customer per user to several. Up gives
 * CustomerUsers a (UserProviderKey, CustomerId) key and an IsDefault flag, and moves the single
 * CustomerId of UserAwaitingForApproval into a new join table. Down folds each user back to the
 * binding flagged as default and discards the rest.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CustomerUserMultipleBinding : DbMigration
    {
        public override void Up()
        {
            // The UserAwaitingForApproval foreign key and index go because that column is dropped
            // at 125. The CustomerUsers user foreign key is re-added at 121 once the new key is in
            // place.
            DropForeignKey("dbo.UserAwaitingForApproval", "CustomerId", "dbo.Customers");
            DropForeignKey("dbo.CustomerUsers", "UserProviderKey", "dbo.AspNetUsers");
            DropIndex("dbo.UserAwaitingForApproval", new[] { "CustomerId" });
            DropPrimaryKey("dbo.CustomerUsers");
            CreateTable(
                "dbo.UserAwaitingForApprovalCustomers",
                c => new
                    {
                        UserAwaitingForApprovalId = c.Int(nullable: false),
                        CustomerId = c.Int(nullable: false),
                        IsDefault = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => new { t.UserAwaitingForApprovalId, t.CustomerId })
                .ForeignKey("dbo.Customers", t => t.CustomerId)
                .ForeignKey("dbo.UserAwaitingForApproval", t => t.UserAwaitingForApprovalId)
                .Index(t => t.UserAwaitingForApprovalId)
                .Index(t => t.CustomerId);
            
            AddColumn("dbo.CustomerUsers", "IsDefault", c => c.Boolean(nullable: false));
            // With the composite key, a user can be bound to several customers, but each user and
            // customer pair only once.
            AddPrimaryKey("dbo.CustomerUsers", new[] { "UserProviderKey", "CustomerId" });
            AddForeignKey("dbo.CustomerUsers", "UserProviderKey", "dbo.AspNetUsers", "Id");
            // Must run before the DropColumn at 125, which removes the source column. Rows with a
            // NULL CustomerId get no join row, and each copied row is marked default.
            Sql(@"INSERT INTO dbo.UserAwaitingForApprovalCustomers (UserAwaitingForApprovalId, CustomerId, IsDefault) 
                SELECT Id, CustomerId, 1
                FROM dbo.UserAwaitingForApproval WHERE CustomerId is not null");
            DropColumn("dbo.UserAwaitingForApproval", "CustomerId");

            // Under the old key each user had exactly one binding, so every existing row becomes
            // that user's default.
            Sql(@"UPDATE dbo.CustomerUsers SET IsDefault = 1");
        }
        
        public override void Down()
        {
            // Tickets whose customer matches one of the submitter's non-default bindings lose that
            // CustomerId, because those bindings are deleted next. Example: a user with A as
            // default and B as non-default keeps a ticket on A and has a ticket on B cleared.
            Sql(@"UPDATE [dbo].[Tickets] SET CustomerId = null WHERE Id in
                (SELECT id FROM [dbo].[Tickets] t
                  join [dbo].[CustomerUsers] cu ON t.SubmitterKey = cu.UserProviderKey
                  WHERE cu.IsDefault = 0 and t.CustomerId is not null and cu.CustomerId = t.CustomerId)");

            // Leaves only default bindings. The single-column key added at 156 still fails if any
            // user has more than one row left.
            Sql(@"DELETE FROM dbo.CustomerUsers WHERE IsDefault = 0");

            AddColumn("dbo.UserAwaitingForApproval", "CustomerId", c => c.Int());

            // Restores each pending user's default customer. Non-default links are lost when the
            // join table is dropped at 155.
            Sql(@"UPDATE Approval
                  SET Approval.CustomerId = ApprovalCustomers.CustomerId
                  FROM dbo.UserAwaitingForApproval AS Approval 
                       INNER JOIN dbo.UserAwaitingForApprovalCustomers AS ApprovalCustomers
                       ON Approval.Id = ApprovalCustomers.UserAwaitingForApprovalId
                  WHERE ApprovalCustomers.IsDefault = 1");

            DropForeignKey("dbo.CustomerUsers", "UserProviderKey", "dbo.AspNetUsers");
            DropForeignKey("dbo.UserAwaitingForApprovalCustomers", "UserAwaitingForApprovalId", "dbo.UserAwaitingForApproval");
            DropForeignKey("dbo.UserAwaitingForApprovalCustomers", "CustomerId", "dbo.Customers");
            DropIndex("dbo.UserAwaitingForApprovalCustomers", new[] { "CustomerId" });
            DropIndex("dbo.UserAwaitingForApprovalCustomers", new[] { "UserAwaitingForApprovalId" });
            DropPrimaryKey("dbo.CustomerUsers");
            DropColumn("dbo.CustomerUsers", "IsDefault");
            DropTable("dbo.UserAwaitingForApprovalCustomers");
            AddPrimaryKey("dbo.CustomerUsers", "UserProviderKey");
            CreateIndex("dbo.UserAwaitingForApproval", "CustomerId");
            AddForeignKey("dbo.CustomerUsers", "UserProviderKey", "dbo.AspNetUsers", "Id");
            AddForeignKey("dbo.UserAwaitingForApproval", "CustomerId", "dbo.Customers", "Id");
        }
    }
}
