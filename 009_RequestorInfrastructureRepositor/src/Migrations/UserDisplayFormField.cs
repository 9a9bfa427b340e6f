/*
 * Renames SubmitterBoxFields to UserDisplayFormFields and makes it a table shared by simple-role
 * and operator-role fields through a Discriminator column. It also remaps Type values in the same
 * way as the call-user-box migration. It then adds one operator-role field and rebuilds per-user
 * rows in UserTicketRightBoxOrders: it removes display-form entries for EndUser and SmartUser
 * users, and it creates operator-role entries by role from each user's CallUserBox or Requester
 * entry. Down reverses the field changes and deletes the operator-role entries.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using Requestor.Application.Core.Roles;
    using Requestor.Domain.Enumerations;
    using Requestor.Domain.Model.Enumerations;
    
    public partial class UserDisplayFormField : DbMigration
    {
        public override void Up()
        {
            // Every later statement uses the new table name, so the rename must come first.
            RenameTable(name: "dbo.SubmitterBoxFields", newName: "UserDisplayFormFields");

            AddColumn("dbo.UserDisplayFormFields", "UserSimpleRoleSpecificType", c => c.Int());
            AddColumn("dbo.UserDisplayFormFields", "Discriminator", c => c.String(nullable: false, maxLength: 128));

            // Labels every row that exists at this point as a simple-role field; the operator-role
            // row is inserted only after the remap below, so the remap leaves it alone.
            Sql("UPDATE dbo.UserDisplayFormFields SET Discriminator = 'UserSimpleRoleDisplayFormField'");

            Sql($"UPDATE dbo.UserDisplayFormFields SET Type = {1000}, UserSimpleRoleSpecificType = {(int)UserSimpleRoleDisplayFormFieldTypeEnum.CustomerField} WHERE Type = 2");
            Sql($"UPDATE dbo.UserDisplayFormFields SET Type = {1000}, UserSimpleRoleSpecificType = {(int)UserSimpleRoleDisplayFormFieldTypeEnum.CustomerGroups} WHERE Type = 4");
            // Must follow the two updates above, or rows changed from 3 to 2 would then be
            // remapped to 1000.
            Sql($"UPDATE dbo.UserDisplayFormFields SET Type = {2} WHERE Type = 3");

            // Adds a single operator-role row with Index 0; its UserSimpleRoleSpecificType stays
            // null.
            Sql($"INSERT INTO dbo.UserDisplayFormFields ([Index], Type, Discriminator) VALUES (0, {2}, 'UserOperatorRoleDisplayFormField') ");

            // Removes display-form box entries of users in the EndUser role. The role is found by
            // name with TOP(1), so if no role has that name the join matches nothing and no rows
            // are deleted.
            Sql($@"DELETE dbo.UserTicketRightBoxOrders FROM dbo.UserTicketRightBoxOrders 
                INNER JOIN dbo.AspNetUsers ON dbo.AspNetUsers.Id = dbo.UserTicketRightBoxOrders.UserProviderKey
                INNER JOIN dbo.AspNetUserRoles ON dbo.AspNetUserRoles.UserId = dbo.AspNetUsers.Id AND dbo.AspNetUserRoles.RoleId = (SELECT TOP(1)Id FROM dbo.AspNetRoles WHERE [Name] = '{nameof(RolesEnum.EndUser)}')
                WHERE [Type] = {(int)TicketRightBoxTypeEnum.UserDisplayFormField}");

            Sql($@"DELETE dbo.UserTicketRightBoxOrders FROM dbo.UserTicketRightBoxOrders 
                INNER JOIN dbo.AspNetUsers ON dbo.AspNetUsers.Id = dbo.UserTicketRightBoxOrders.UserProviderKey
                INNER JOIN dbo.AspNetUserRoles ON dbo.AspNetUserRoles.UserId = dbo.AspNetUsers.Id AND dbo.AspNetUserRoles.RoleId = (SELECT TOP(1)Id FROM dbo.AspNetRoles WHERE [Name] = '{nameof(RolesEnum.SmartUser)}')
                WHERE [Type] = {(int)TicketRightBoxTypeEnum.UserDisplayFormField}");

            // Clears existing operator-role entries so that the inserts below start from none.
            Sql($@"DELETE FROM dbo.UserTicketRightBoxOrders 
                WHERE [Type] = {(int)TicketRightBoxTypeEnum.UserOperatorRoleDisplayFormField}");

            // For each EndUser user, adds a shown operator-role entry at the same Index as that
            // user's CallUserBox entry; a user with no CallUserBox entry gets none.
            Sql($"INSERT INTO dbo.UserTicketRightBoxOrders (UserProviderKey, [Type], [Index], Show) SELECT dbo.UserTicketRightBoxOrders.UserProviderKey, {(int)TicketRightBoxTypeEnum.UserOperatorRoleDisplayFormField}, [Index], 1 FROM dbo.UserTicketRightBoxOrders \r\n                INNER JOIN dbo.AspNetUsers ON dbo.AspNetUsers.Id = dbo.UserTicketRightBoxOrders.UserProviderKey\r\n                INNER JOIN dbo.AspNetUserRoles ON dbo.AspNetUserRoles.UserId = dbo.AspNetUsers.Id AND dbo.AspNetUserRoles.RoleId = (SELECT TOP(1)Id FROM dbo.AspNetRoles WHERE [Name] = '{nameof(RolesEnum.EndUser)}')\r\n                WHERE [Type] = {(int)TicketRightBoxTypeEnum.CallUserBox}");

            Sql($"INSERT INTO dbo.UserTicketRightBoxOrders (UserProviderKey, [Type], [Index], Show) SELECT dbo.UserTicketRightBoxOrders.UserProviderKey, {(int)TicketRightBoxTypeEnum.UserOperatorRoleDisplayFormField}, [Index], 1 FROM dbo.UserTicketRightBoxOrders \r\n                INNER JOIN dbo.AspNetUsers ON dbo.AspNetUsers.Id = dbo.UserTicketRightBoxOrders.UserProviderKey\r\n                INNER JOIN dbo.AspNetUserRoles ON dbo.AspNetUserRoles.UserId = dbo.AspNetUsers.Id AND dbo.AspNetUserRoles.RoleId = (SELECT TOP(1)Id FROM dbo.AspNetRoles WHERE [Name] = '{nameof(RolesEnum.SmartUser)}')\r\n                WHERE [Type] = {(int)TicketRightBoxTypeEnum.CallUserBox}");

            // Operator users take the Index of their Requester entry instead.
            Sql($"INSERT INTO dbo.UserTicketRightBoxOrders (UserProviderKey, [Type], [Index], Show) SELECT dbo.UserTicketRightBoxOrders.UserProviderKey, {(int)TicketRightBoxTypeEnum.UserOperatorRoleDisplayFormField}, [Index], 1 FROM dbo.UserTicketRightBoxOrders \r\n                INNER JOIN dbo.AspNetUsers ON dbo.AspNetUsers.Id = dbo.UserTicketRightBoxOrders.UserProviderKey\r\n                INNER JOIN dbo.AspNetUserRoles ON dbo.AspNetUserRoles.UserId = dbo.AspNetUsers.Id AND dbo.AspNetUserRoles.RoleId = (SELECT TOP(1)Id FROM dbo.AspNetRoles WHERE [Name] = '{nameof(RolesEnum.Operator)}')\r\n                WHERE [Type] = {(int)TicketRightBoxTypeEnum.Requester}");
        }
        
        public override void Down()
        {
            Sql($@"DELETE FROM dbo.UserTicketRightBoxOrders 
                WHERE [Type] = {(int)TicketRightBoxTypeEnum.UserOperatorRoleDisplayFormField}");

            Sql("DELETE FROM dbo.UserDisplayFormFields WHERE Discriminator = 'UserOperatorRoleDisplayFormField'");

            // Runs before the 1000 rows go back to 2, so that those rows are not moved on to 3.
            Sql($"UPDATE dbo.UserDisplayFormFields SET Type = 3 WHERE Type = {2}");
            Sql($"UPDATE dbo.UserDisplayFormFields SET Type = 2 WHERE Type = {1000} AND UserSimpleRoleSpecificType = {(int)UserSimpleRoleDisplayFormFieldTypeEnum.CustomerField}");
            Sql($"UPDATE dbo.UserDisplayFormFields SET Type = 4 WHERE Type = {1000} AND UserSimpleRoleSpecificType = {(int)UserSimpleRoleDisplayFormFieldTypeEnum.CustomerGroups}");

            DropColumn("dbo.UserDisplayFormFields", "Discriminator");
            DropColumn("dbo.UserDisplayFormFields", "UserSimpleRoleSpecificType");

            RenameTable(name: "dbo.UserDisplayFormFields", newName: "SubmitterBoxFields");
        }
    }
}
