namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.4")]
    public sealed partial class ChatBotIxlebex : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ChatBotIxlebex));
        
        string IMigrationMetadata.Id
        {
            get { return "202010251323036_ChatBotIxlebex"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
