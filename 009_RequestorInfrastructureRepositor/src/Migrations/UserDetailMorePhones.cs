namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed partial class UserDetailMorePhones : DbMigration
    {
        public override void Up()
        {
            RenameColumn(table: "dbo.UserDetails", name: "Phone", newName: "Phones");
            AlterColumn("dbo.UserDetails", "Phones", c => c.String());
            AddColumn("dbo.UserDetails", "OperatorNote", c => c.String());
        }
        
        public override void Down()
        {
            RenameColumn(table: "dbo.UserDetails", name: "Phones", newName: "Phone");
            AlterColumn("dbo.UserDetails", "Phone", c => c.String(maxLength: 20));
            DropColumn("dbo.UserDetails", "OperatorNote");
        }
    }
}
