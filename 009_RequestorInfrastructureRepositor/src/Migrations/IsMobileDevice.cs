/*
 * Entity Framework migration that adds a required Boolean IsMobileDevice column to
 * dbo.TicketUserMessages and drops it on rollback, exposing through IMigrationMetadata the Id,
 * Source and Target the migrations runner reads.
 */
using System;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    public sealed class IsMobileDevice : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Resources are looked up by this class's type, and the entry named Target supplies the
        /// model snapshot returned below.
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(IsMobileDevice));

        string IMigrationMetadata.Id
        {
            get { return "201311291402526_IsMobileDevice"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        public override void Up()
        {
            AddColumn("dbo.TicketUserMessages", "IsMobileDevice", c => c.Boolean(nullable: false));
        }

        public override void Down()
        {
            DropColumn("dbo.TicketUserMessages", "IsMobileDevice");
        }
    }
}
