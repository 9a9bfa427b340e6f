namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.0-30225")]
    public sealed class TicketSubmitterAndSolverFullNameOptimalization : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            AlterColumn("dbo.Tickets", "SubmitterFullName", c => c.String(maxLength: 256));
            AlterColumn("dbo.Tickets", "SolverFullName", c => c.String(maxLength: 256));
            CreateIndex("dbo.Tickets", "SubmitterKey", name: "IX_SubmitterKey");
            CreateIndex("dbo.Tickets", "SolverKey", name: "IX_SolverKey");
            CreateIndex("dbo.Tickets", "SubmitterFullName", name: "IX_SubmitterFullName");
            CreateIndex("dbo.Tickets", "SolverFullName", name: "IX_SolverFullName");
            
        }
        
        public override void Down()
        {
            DropIndex("dbo.Tickets", "IX_SubmitterKey");
            DropIndex("dbo.Tickets", "IX_SolverKey");
            DropIndex("dbo.Tickets", "IX_SubmitterFullName");
            DropIndex("dbo.Tickets", "IX_SolverFullName");
            AlterColumn("dbo.Tickets", "SolverFullName", c => c.String());
            AlterColumn("dbo.Tickets", "SubmitterFullName", c => c.String());
        }

        #region -- Properties --

        string IMigrationMetadata.Id
        {
            get { return "201404110845330_TicketSubmitterAndSolverFullNameOptimalization"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        private readonly ResourceManager Resources = new ResourceManager(typeof(TicketSubmitterAndSolverFullNameOptimalization));

        #endregion
    }
}
