/*
 * An Entity Framework migration that creates the ServiceDeputyManagers table, linking each row to
 * a Services row, and removes it again on rollback. Up builds the table, key, foreign key and
 * index, and Down undoes them in reverse order.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class ServiceDeputyManager : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Looks up resources bound to this class's type, and the Target property reads its
        /// "Target" entry.
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(ServiceDeputyManager));
        
        string IMigrationMetadata.Id
        {
            get { return "201402051027480_ServiceDeputyManager"; }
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
            // The composite key lets one user be listed for the same service once per ticket type,
            // and cascade delete removes these rows when their service is deleted.
            CreateTable(
                "dbo.ServiceDeputyManagers",
                c => new
                    {
                        UserProviderKey = c.String(nullable: false, maxLength: 256),
                        ServiceId = c.Int(nullable: false),
                        TicketType = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.UserProviderKey, t.ServiceId, t.TicketType })
                .ForeignKey("dbo.Services", t => t.ServiceId, cascadeDelete: true)
                .Index(t => t.ServiceId);
            
        }
        
        public override void Down()
        {
            // The index and foreign key are dropped before the table.
            DropIndex("dbo.ServiceDeputyManagers", new[] { "ServiceId" });
            DropForeignKey("dbo.ServiceDeputyManagers", "ServiceId", "dbo.Services");
            DropTable("dbo.ServiceDeputyManagers");
        }
    }
}
