/*
 * Replaces the PhotoHash column of UserDetails with a PhotoHashAD binary of up to 20 bytes and a
 * PhotoUrlHash string of up to 10 characters. Stored PhotoHash values are not copied over, and
 * Down recreates the column empty.
 */
using System;
using System.Data.Entity.Migrations;

namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    public partial class UserPhotoHash : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.UserDetails", "PhotoHashAD", c => c.Binary(maxLength: 20));
            AddColumn("dbo.UserDetails", "PhotoUrlHash", c => c.String(maxLength: 10));
            DropColumn("dbo.UserDetails", "PhotoHash");
        }
        
        public override void Down()
        {
            AddColumn("dbo.UserDetails", "PhotoHash", c => c.String());
            DropColumn("dbo.UserDetails", "PhotoUrlHash");
            DropColumn("dbo.UserDetails", "PhotoHashAD");
        }
    }
}
