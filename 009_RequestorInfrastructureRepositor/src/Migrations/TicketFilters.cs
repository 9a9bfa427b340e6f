/*
 * Up creates the TicketFilters table, which stores a position and visibility flag for each pair of
 * user key and filter type, and Down drops it again. The composite key allows at most one row per
 * user per filter type. No foreign key ties the table to users or other tables.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class TicketFilters : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            CreateTable(
                "dbo.TicketFilters",
                c => new
                    {
                        UserProviderKey = c.String(nullable: false, maxLength: 256),
                        TicketFilterType = c.Int(nullable: false),
                        Position = c.Int(nullable: false),
                        Visible = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => new { t.UserProviderKey, t.TicketFilterType });
        }
        
        public override void Down()
        {
            DropTable("dbo.TicketFilters");
        }

        #region -- Properties --

        string IMigrationMetadata.Id
        {
            // Entity Framework orders and records applied migrations by this Id, whose leading
            // timestamp sets the order.
            get { return "201404011148475_TicketFilters"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        private readonly ResourceManager Resources = new ResourceManager(typeof(TicketFilters));

        #endregion
    }
}
