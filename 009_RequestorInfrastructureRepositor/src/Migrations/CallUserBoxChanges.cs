/*
 * Adds a nullable UserSimpleRoleSpecificType column to CallUserBoxFields and moves Type 2 and 4
 * rows to Type 1000, told apart by that column. Down undoes the remap and drops the column.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using Requestor.Domain.Enumerations;
    
    public partial class CallUserBoxChanges : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.CallUserBoxFields", "UserSimpleRoleSpecificType", c => c.Int());

            Sql($"UPDATE dbo.CallUserBoxFields SET Type = {1000}, UserSimpleRoleSpecificType = {(int)UserSimpleRoleDisplayFormFieldTypeEnum.CustomerField} WHERE Type = 2");
            Sql($"UPDATE dbo.CallUserBoxFields SET Type = {1000}, UserSimpleRoleSpecificType = {(int)UserSimpleRoleDisplayFormFieldTypeEnum.CustomerGroups} WHERE Type = 4");
            // Runs after the two updates above, so that rows changed from 3 to 2 here are not
            // caught by the Type 2 remap.
            Sql($"UPDATE dbo.CallUserBoxFields SET Type = {2} WHERE Type = 3");
        }
        
        public override void Down()
        {
            // Runs before the 1000 rows go back to 2, otherwise they would be moved on to 3.
            Sql($"UPDATE dbo.CallUserBoxFields SET Type = {3} WHERE Type = 2");
            Sql($"UPDATE dbo.CallUserBoxFields SET Type = {2} WHERE Type = {1000} AND UserSimpleRoleSpecificType = {(int)UserSimpleRoleDisplayFormFieldTypeEnum.CustomerField}");
            Sql($"UPDATE dbo.CallUserBoxFields SET Type = {4} WHERE Type = {1000} AND UserSimpleRoleSpecificType = {(int)UserSimpleRoleDisplayFormFieldTypeEnum.CustomerGroups}");
            DropColumn("dbo.CallUserBoxFields", "UserSimpleRoleSpecificType");
        }
    }
}
