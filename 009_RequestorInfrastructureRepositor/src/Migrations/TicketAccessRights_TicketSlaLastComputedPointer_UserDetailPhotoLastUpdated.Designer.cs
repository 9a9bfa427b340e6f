namespace Requestor.Infrastructure.Repository.EF.Migrations {
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed partial class TicketAccessRights_TicketSlaLastComputedPointer_UserDetailPhotoLastUpdated : IMigrationMetadata {
        private readonly ResourceManager Resources = new ResourceManager(typeof(TicketAccessRights_TicketSlaLastComputedPointer_UserDetailPhotoLastUpdated));
        
        string IMigrationMetadata.Id {
            get { return "201608180837358_TicketAccessRights_TicketSlaLastComputedPointer_UserDetailPhotoLastUpdated"; }
        }
        
        string IMigrationMetadata.Source {
            get { return null; }
        }
        
        string IMigrationMetadata.Target {
            get { return Resources.GetString("Target"); }
        }
        
        public TicketAccessRights_TicketSlaLastComputedPointer_UserDetailPhotoLastUpdated() {
        }
    }
}
