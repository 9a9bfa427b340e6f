namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.0-30225")]
    public sealed class CustomerAndInternalGroupCanAccessOthersTickets : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            AddColumn("dbo.InternalGroupUsers", "CanAccessOthersTickets", c => c.Boolean(nullable: false));
            AddColumn("dbo.CustomerUsers", "CanAccessOthersTickets", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.CustomerUsers", "CanAccessOthersTickets");
            DropColumn("dbo.InternalGroupUsers", "CanAccessOthersTickets");
        }

        #region -- Properties --

        string IMigrationMetadata.Id
        {
            get { return "201404161238444_CustomerAndInternalGroupCanAccessOthersTickets"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        private readonly ResourceManager Resources = new ResourceManager(typeof(CustomerAndInternalGroupCanAccessOthersTickets));

        #endregion
    }
}
