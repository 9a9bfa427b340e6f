namespace Requestor.Infrastructure.Repository.EF.Migrations {
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class Notes : DbMigration, IMigrationMetadata {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Notes));
        
        string IMigrationMetadata.Id {
            get { return "201612091940242_Notes"; }
        }
        
        string IMigrationMetadata.Source {
            get { return null; }
        }
        
        string IMigrationMetadata.Target {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up() {
            CreateTable(
                "dbo.Notes",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        UserProviderKey = c.String(maxLength: 184, unicode: false),
                        ProviderName = c.String(maxLength: 32),
                        Title = c.String(maxLength: 258),
                        Content = c.String(),
                        Pinned = c.Boolean(nullable: false),
                        Creation = c.DateTime(nullable: false),
                        Update = c.DateTime(),
                    })
                .PrimaryKey(t => t.Id)
                .Index(t => t.UserProviderKey);
            
            CreateTable(
                "dbo.NoteUsers",
                c => new
                    {
                        UserProviderKey = c.String(nullable: false, maxLength: 184, unicode: false),
                        NoteId = c.Int(nullable: false),
                        Permission = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.UserProviderKey, t.NoteId })
                .ForeignKey("dbo.Notes", t => t.NoteId, cascadeDelete: true)
                .Index(t => t.NoteId);
            
        }
        
        public override void Down() {
            DropForeignKey("dbo.NoteUsers", "NoteId", "dbo.Notes");
            DropIndex("dbo.NoteUsers", new[] { "NoteId" });
            DropIndex("dbo.Notes", new[] { "UserProviderKey" });
            DropTable("dbo.NoteUsers");
            DropTable("dbo.Notes");
        }
    }
}
