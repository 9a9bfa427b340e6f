/*
 * Adds one user field row of type 13 when migrating up and deletes rows of that type when
 * migrating down.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    /// <inheritdoc />
    public sealed partial class AddTagsFieldToUser : DbMigration
    {
        /// <inheritdoc />
        public override void Up()
        {
            // Puts the new field after all existing ones: if the highest Index is 7, it gets 8. On
            // an empty table MAX yields NULL, so the Index written is NULL.
            Sql(@"INSERT INTO [dbo].[UserFields] ([FieldType],[Index],[Show],[ShowInRegistrationForm],[ShowInPublicRegistrationForm],[Required],[IsUnique],[PleaseSelect])
                    VALUES (13,(SELECT MAX([Index]) FROM [dbo].[UserFields]) + 1,1,1,0,0,0,0)");
        }
        
        /// <inheritdoc />
        public override void Down()
        {
            // Deletes every row with FieldType 13, not only the one Up inserted.
            Sql(@"DELETE FROM [dbo].[UserFields] WHERE FieldType = 13");
        }
    }
}
