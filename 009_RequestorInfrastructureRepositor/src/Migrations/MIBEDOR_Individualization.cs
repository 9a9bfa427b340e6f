namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class MIBEDOR_Individualization : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(MIBEDOR_Individualization));
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "201703141626387_MIBEDOR_Individualization"; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            AddColumn("dbo.UserDetails", "Sex", c => c.Int());
            AddColumn("dbo.UserDetails", "Company", c => c.String(maxLength: 256));
            AddColumn("dbo.UserDetails", "Country", c => c.String(maxLength: 256));
            AddColumn("dbo.UserDetails", "MibedorStatus", c => c.Int());
            AddColumn("dbo.UserDetails", "MibedorPosition", c => c.Int());
        }
        
        public override void Down()
        {
            DropColumn("dbo.UserDetails", "MibedorPosition");
            DropColumn("dbo.UserDetails", "MibedorStatus");
            DropColumn("dbo.UserDetails", "Country");
            DropColumn("dbo.UserDetails", "Company");
            DropColumn("dbo.UserDetails", "Sex");
        }
    }
}
