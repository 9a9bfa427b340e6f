/*
 * Adds two TOTP columns to AspNetUsers and removes them again in Down.
 */
using System;
using System.Data.Entity.Migrations;

namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    public partial class MultiFactorAuthentication : DbMigration
    {
        public override void Up()
        {
            // The column is non-nullable, so the false default is what fills the rows that already
            // exist.
            AddColumn("dbo.AspNetUsers", "TOTPAuthenticationEnabled", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.AspNetUsers", "TOTPAuthenticationKey", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.AspNetUsers", "TOTPAuthenticationKey");
            DropColumn("dbo.AspNetUsers", "TOTPAuthenticationEnabled");
        }
    }
}
