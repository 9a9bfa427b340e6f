/*
 * Moves the portal schema from flat portal groups to portals that own nested categories, and
 * reorders the keys of two renamed join tables. Up first removes portal items that have no
 * service, detaching any tickets that point at them. It then drops the keys and indexes in its
 * way, creates the new portal tables, and copies the old groups into categories under one default
 * portal before dropping the old tables. Down copies categories back into recreated group tables
 * and removes everything Up added. Both depend on Entity Framework running the steps in the order
 * written, so the raw SQL sits after the calls that create the columns it reads and before the
 * calls that drop them.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Portal2 : DbMigration
    {
        /// <summary>
        /// The two renames come first because the primary key drops at 52-53 and the re-adds at
        /// 201-202 refer to the tables by their new names.
        /// </summary>
        public override void Up()
        {
            RenameTable("dbo.OperatorGroupChatProfiles", "ChatProfileOperatorGroups");
            RenameTable("dbo.ServiceCustomerGroups", "CustomerGroupServices");
            // Tickets that point at an item with no service have their PortalItemId cleared before
            // those items are deleted at 43, so no ticket is left referring to a removed row. For
            // example, item 5 with a NULL ServiceId and ticket 12 pointing at it: ticket 12 gets a
            // NULL PortalItemId, then item 5 is deleted. Removing every NULL ServiceId row is also
            // what lets 200 make the column non-nullable.
            Sql("UPDATE dbo.Tickets SET dbo.Tickets.PortalItemId = NULL FROM dbo.Tickets INNER JOIN dbo.PortalItems ON dbo.PortalItems.Id = dbo.Tickets.PortalItemId WHERE dbo.PortalItems.ServiceId IS NULL");
            Sql("DELETE FROM dbo.PortalItems WHERE ServiceId IS NULL");
            // These keys and indexes touch the group tables dropped at 216-217 and the ServiceId
            // column altered at 200, so they must go first; the ones that are still needed are
            // recreated at 203-214.
            DropForeignKey("dbo.PortalItemPortalGroups", "PortalItem_Id", "dbo.PortalItems");
            DropForeignKey("dbo.PortalItemPortalGroups", "PortalGroup_Id", "dbo.PortalGroups");
            DropForeignKey("dbo.Tickets", "PortalGroupId", "dbo.PortalGroups");
            DropForeignKey("dbo.PortalItems", "ServiceId", "dbo.Services");
            DropIndex("dbo.Tickets", new[] { "PortalGroupId" });
            DropIndex("dbo.PortalItems", new[] { "ServiceId" });
            DropIndex("dbo.PortalItemPortalGroups", new[] { "PortalItem_Id" });
            DropIndex("dbo.PortalItemPortalGroups", new[] { "PortalGroup_Id" });
            // The join-table primary keys are rebuilt at 201-202 with their two columns in the
            // opposite order to the keys that Down restores.
            DropPrimaryKey("dbo.ChatProfileOperatorGroups");
            DropPrimaryKey("dbo.CustomerGroupServices");
            // Holds one row per portal; the SQL at 171 inserts the single default portal that all
            // existing items are assigned to.
            CreateTable(
                "dbo.Portals",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 256),
                        Description = c.String(),
                        Index = c.Int(nullable: false),
                        IsDisabled = c.Boolean(nullable: false),
                        IsDefault = c.Boolean(nullable: false),
                        Color = c.String(maxLength: 32),
                    })
                .PrimaryKey(t => t.Id);
            
            // Categories form a tree through the nullable ParentId self-reference, which does not
            // cascade; only the PortalId link cascades, so deleting a portal removes its
            // categories.
            CreateTable(
                "dbo.PortalCategories",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        PortalId = c.Int(nullable: false),
                        IsRoot = c.Boolean(nullable: false),
                        Default = c.Boolean(nullable: false),
                        Index = c.Int(nullable: false),
                        ParentId = c.Int(),
                        Name = c.String(nullable: false, maxLength: 256),
                        Color = c.String(maxLength: 32),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Portals", t => t.PortalId, cascadeDelete: true)
                .ForeignKey("dbo.PortalCategories", t => t.ParentId)
                .Index(t => t.PortalId)
                .Index(t => t.ParentId);
            
            // Links items to categories, with an Index on each link; neither foreign key cascades,
            // so an item or category that still has links cannot be deleted until its links are
            // removed.
            CreateTable(
                "dbo.PortalItemPortalCategories",
                c => new
                    {
                        PortalItemId = c.Int(nullable: false),
                        PortalCategoryId = c.Int(nullable: false),
                        Index = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.PortalItemId, t.PortalCategoryId })
                .ForeignKey("dbo.PortalCategories", t => t.PortalCategoryId)
                .ForeignKey("dbo.PortalItems", t => t.PortalItemId)
                .Index(t => t.PortalItemId)
                .Index(t => t.PortalCategoryId);
            
            // Keeps one click count per item and user, keyed by both. The key column's type has to
            // match the referenced AspNetUsers key column for the foreign key to be created, and
            // both foreign keys cascade, so counters disappear with their item or user.
            CreateTable(
                "dbo.PortalItemUserClickCounters",
                c => new
                    {
                        PortalItemId = c.Int(nullable: false),
                        UserProviderKey = c.String(nullable: false, maxLength: 184, unicode: false),
                        ClickCount = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.PortalItemId, t.UserProviderKey })
                .ForeignKey("dbo.PortalItems", t => t.PortalItemId, cascadeDelete: true)
                .ForeignKey("dbo.AspNetUsers", t => t.UserProviderKey, cascadeDelete: true)
                .Index(t => t.PortalItemId)
                .Index(t => t.UserProviderKey);
            
            // The composite key lets each language, stored as an int, appear at most once per
            // portal.
            CreateTable(
                "dbo.PortalLanguages",
                c => new
                    {
                        PortalId = c.Int(nullable: false),
                        Language = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.PortalId, t.Language })
                .ForeignKey("dbo.Portals", t => t.PortalId, cascadeDelete: true)
                .Index(t => t.PortalId);
            
            // Spaces belong to a portal, and the space items created next belong to a space; both
            // links cascade, so deleting a portal removes its spaces and then their items.
            CreateTable(
                "dbo.PortalSpaces",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        PortalId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Portals", t => t.PortalId, cascadeDelete: true)
                .Index(t => t.PortalId);
            
            CreateTable(
                "dbo.PortalSpaceItems",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        PortalSpaceId = c.Int(nullable: false),
                        Index = c.Int(nullable: false),
                        Data = c.String(),
                        Name = c.String(nullable: false, maxLength: 128),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.PortalSpaces", t => t.PortalSpaceId, cascadeDelete: true)
                .Index(t => t.PortalSpaceId);
            
            // Many-to-many link between items and users, cascading from both sides.
            CreateTable(
                "dbo.PortalItemUsers",
                c => new
                    {
                        PortalItem_Id = c.Int(nullable: false),
                        User_Id = c.String(nullable: false, maxLength: 184, unicode: false),
                    })
                .PrimaryKey(t => new { t.PortalItem_Id, t.User_Id })
                .ForeignKey("dbo.PortalItems", t => t.PortalItem_Id, cascadeDelete: true)
                .ForeignKey("dbo.AspNetUsers", t => t.User_Id, cascadeDelete: true)
                .Index(t => t.PortalItem_Id)
                .Index(t => t.User_Id);
            
            // The portal link on conditions and rules is nullable, so existing rows need no value.
            AddColumn("dbo.TicketConditions", "PortalId", c => c.Int());
            AddColumn("dbo.ViewRules", "PortalId", c => c.Int());
            AddColumn("dbo.ReportConditions", "PortalId", c => c.Int());
            AddColumn("dbo.PortalItems", "Color", c => c.String(maxLength: 32));
            AddColumn("dbo.PortalItems", "FontIcon", c => c.String(maxLength: 64));
            // This column is non-nullable, but the SQL at 171 points every existing row at the new
            // default portal before the foreign key to Portals is added at 209.
            AddColumn("dbo.PortalItems", "PortalId", c => c.Int(nullable: false));
            // Every existing item gets the same icon and colour, since there was no earlier value
            // to carry over.
            Sql("UPDATE dbo.PortalItems SET FontIcon = 'fas fa-ticket-alt', Color = '#ECECEC'");
            // Creates the default portal and assigns every item to it. Each group is copied into
            // PortalCategories with IDENTITY_INSERT on, so category ids equal the old group ids,
            // and ticket references and group links stay valid without remapping. A root category
            // with an empty name is then added, and every other category is parented to it. For
            // example, groups 3 and 7 become categories 3 and 7, and the root takes the next
            // identity, such as 8. Categories 3 and 7 get ParentId 8, and each old item-group link
            // is copied with Index 0.
            Sql(@"
                DECLARE @PortalId int
                DECLARE @PortalCategoryId int
        
                INSERT INTO dbo.Portals (Name, IsDefault, Color, [Index],IsDisabled) VALUES('Default', 1, '#FF9900', 0,0);

                -- id nového portálu
                SET @PortalId = SCOPE_IDENTITY(); 

                UPDATE dbo.PortalItems SET PortalId = @PortalId;
               
                SET Identity_Insert dbo.PortalCategories On

                INSERT INTO dbo.PortalCategories (Id, PortalId,IsRoot,[Index],Name, Color,[Default])
                SELECT Id, @PortalId,0,[Index],Name,'#FF9900',0 FROM dbo.PortalGroups;

                SET Identity_Insert dbo.PortalCategories Off

                INSERT INTO dbo.PortalCategories (PortalId,IsRoot,[Index],Name, Color, [Default]) VALUES (@PortalId,1,0,'','#FF9900', 0);

                -- id root categorie
                SET @PortalCategoryId = SCOPE_IDENTITY(); 

                UPDATE dbo.PortalCategories SET ParentId = @PortalCategoryId WHERE Id <> @PortalCategoryId;

                INSERT INTO dbo.PortalItemPortalCategories (PortalItemId,PortalCategoryId,[Index])
                SELECT PortalItem_Id, PortalGroup_Id, 0 FROM dbo.PortalItemPortalGroups;
            ");
            // The column is renamed rather than rebuilt, which keeps each ticket's value. That
            // works because category ids equal the old group ids, and the foreign key added at 213
            // then finds every referenced row.
            RenameColumn(table: "dbo.Tickets", name: "PortalGroupId", newName: "PortalCategoryId");
            // This succeeds only because 43 deleted every row whose ServiceId was NULL.
            AlterColumn("dbo.PortalItems", "ServiceId", c => c.Int(nullable: false));
            AddPrimaryKey("dbo.ChatProfileOperatorGroups", new[] { "ChatProfile_Id", "OperatorGroup_Id" });
            AddPrimaryKey("dbo.CustomerGroupServices", new[] { "CustomerGroup_Id", "Service_Id" });
            CreateIndex("dbo.Tickets", "PortalCategoryId");
            CreateIndex("dbo.TicketConditions", "PortalId");
            CreateIndex("dbo.PortalItems", "ServiceId");
            CreateIndex("dbo.PortalItems", "PortalId");
            CreateIndex("dbo.ReportConditions", "PortalId");
            CreateIndex("dbo.ViewRules", "PortalId");
            // Items now cascade from both their portal and their service (214), so deleting either
            // removes the item.
            AddForeignKey("dbo.PortalItems", "PortalId", "dbo.Portals", "Id", cascadeDelete: true);
            AddForeignKey("dbo.ReportConditions", "PortalId", "dbo.Portals", "Id");
            AddForeignKey("dbo.ViewRules", "PortalId", "dbo.Portals", "Id");
            AddForeignKey("dbo.TicketConditions", "PortalId", "dbo.Portals", "Id");
            AddForeignKey("dbo.Tickets", "PortalCategoryId", "dbo.PortalCategories", "Id");
            AddForeignKey("dbo.PortalItems", "ServiceId", "dbo.Services", "Id", cascadeDelete: true);
            // The old per-item Index is dropped; the per-link Index in PortalItemPortalCategories,
            // filled with 0 by the SQL at 171, is the remaining index on items.
            DropColumn("dbo.PortalItems", "Index");
            // The old group tables are dropped last because the SQL at 171 reads both of them;
            // their foreign keys were already removed at 44-46.
            DropTable("dbo.PortalGroups");
            DropTable("dbo.PortalItemPortalGroups");
        }
        
        /// <summary>
        /// Reverses Up. The old group tables are created first, without keys or indexes, so the SQL
        /// at 279 can fill them before 310-317 add their indexes and foreign keys.
        /// </summary>
        public override void Down()
        {
            CreateTable(
                "dbo.PortalItemPortalGroups",
                c => new
                    {
                        PortalItem_Id = c.Int(nullable: false),
                        PortalGroup_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.PortalItem_Id, t.PortalGroup_Id });
            
            CreateTable(
                "dbo.PortalGroups",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 256),
                        Index = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // The restored Index column is non-nullable, but no earlier values are written back
            // into it.
            AddColumn("dbo.PortalItems", "Index", c => c.Int(nullable: false));
            // Every foreign key and index that Up added is dropped before the columns and tables
            // they reference are removed at 294-307.
            DropForeignKey("dbo.PortalItems", "ServiceId", "dbo.Services");
            DropForeignKey("dbo.Tickets", "PortalCategoryId", "dbo.PortalCategories");
            DropForeignKey("dbo.TicketConditions", "PortalId", "dbo.Portals");
            DropForeignKey("dbo.PortalSpaceItems", "PortalSpaceId", "dbo.PortalSpaces");
            DropForeignKey("dbo.PortalSpaces", "PortalId", "dbo.Portals");
            DropForeignKey("dbo.PortalLanguages", "PortalId", "dbo.Portals");
            DropForeignKey("dbo.PortalCategories", "ParentId", "dbo.PortalCategories");
            DropForeignKey("dbo.PortalItemPortalCategories", "PortalItemId", "dbo.PortalItems");
            DropForeignKey("dbo.PortalItemUsers", "User_Id", "dbo.AspNetUsers");
            DropForeignKey("dbo.PortalItemUsers", "PortalItem_Id", "dbo.PortalItems");
            DropForeignKey("dbo.ViewRules", "PortalId", "dbo.Portals");
            DropForeignKey("dbo.ReportConditions", "PortalId", "dbo.Portals");
            DropForeignKey("dbo.PortalItemUserClickCounters", "UserProviderKey", "dbo.AspNetUsers");
            DropForeignKey("dbo.PortalItemUserClickCounters", "PortalItemId", "dbo.PortalItems");
            DropForeignKey("dbo.PortalItems", "PortalId", "dbo.Portals");
            DropForeignKey("dbo.PortalItemPortalCategories", "PortalCategoryId", "dbo.PortalCategories");
            DropForeignKey("dbo.PortalCategories", "PortalId", "dbo.Portals");
            DropIndex("dbo.PortalItemUsers", new[] { "User_Id" });
            DropIndex("dbo.PortalItemUsers", new[] { "PortalItem_Id" });
            DropIndex("dbo.PortalSpaceItems", new[] { "PortalSpaceId" });
            DropIndex("dbo.PortalSpaces", new[] { "PortalId" });
            DropIndex("dbo.PortalLanguages", new[] { "PortalId" });
            DropIndex("dbo.ViewRules", new[] { "PortalId" });
            DropIndex("dbo.ReportConditions", new[] { "PortalId" });
            DropIndex("dbo.PortalItemUserClickCounters", new[] { "UserProviderKey" });
            DropIndex("dbo.PortalItemUserClickCounters", new[] { "PortalItemId" });
            DropIndex("dbo.PortalItems", new[] { "PortalId" });
            DropIndex("dbo.PortalItems", new[] { "ServiceId" });
            DropIndex("dbo.PortalItemPortalCategories", new[] { "PortalCategoryId" });
            DropIndex("dbo.PortalItemPortalCategories", new[] { "PortalItemId" });
            DropIndex("dbo.PortalCategories", new[] { "ParentId" });
            DropIndex("dbo.PortalCategories", new[] { "PortalId" });
            DropIndex("dbo.TicketConditions", new[] { "PortalId" });
            DropIndex("dbo.Tickets", new[] { "PortalCategoryId" });
            // The join-table keys are dropped here and rebuilt at 308-309 in their earlier column
            // order, before the tables get their old names back at 318-319.
            DropPrimaryKey("dbo.CustomerGroupServices");
            DropPrimaryKey("dbo.ChatProfileOperatorGroups");
            // ServiceId becomes nullable again, as it was before Up.
            AlterColumn("dbo.PortalItems", "ServiceId", c => c.Int());
            // Copies every category back into PortalGroups with the same ids, so ticket group
            // values (renamed at 293) match again. ParentId is cleared on all rows first, so the
            // root category can be deleted without breaking the self-reference. Each category link
            // is then copied back as an item-group link. For example, link (item 5, category 3)
            // becomes (item 5, group 3).
            Sql(@"
                SET Identity_Insert dbo.PortalGroups On

                INSERT INTO dbo.PortalGroups (Id, [Index],Name)
                SELECT Id, [Index],Name FROM dbo.PortalCategories;

                SET Identity_Insert dbo.PortalGroups Off

                UPDATE dbo.PortalCategories SET ParentId = NULL;
                DELETE FROM dbo.PortalCategories WHERE IsRoot = 1;

                INSERT INTO dbo.PortalItemPortalGroups (PortalItem_Id,PortalGroup_Id)
                SELECT PortalItemId, PortalCategoryId FROM dbo.PortalItemPortalCategories;
            ");
            // The column is renamed back without changing its values; the copy at 279 keeps the
            // ids valid for the foreign key re-added at 315.
            RenameColumn(table: "dbo.Tickets", name: "PortalCategoryId", newName: "PortalGroupId");
            DropColumn("dbo.PortalItems", "PortalId");
            DropColumn("dbo.PortalItems", "FontIcon");
            DropColumn("dbo.PortalItems", "Color");
            DropColumn("dbo.ReportConditions", "PortalId");
            DropColumn("dbo.ViewRules", "PortalId");
            DropColumn("dbo.TicketConditions", "PortalId");
            // Tables are dropped with children before parents, ending with Portals, which the
            // others referenced.
            DropTable("dbo.PortalItemUsers");
            DropTable("dbo.PortalSpaceItems");
            DropTable("dbo.PortalSpaces");
            DropTable("dbo.PortalLanguages");
            DropTable("dbo.PortalItemUserClickCounters");
            DropTable("dbo.PortalItemPortalCategories");
            DropTable("dbo.PortalCategories");
            DropTable("dbo.Portals");
            AddPrimaryKey("dbo.CustomerGroupServices", new[] { "Service_Id", "CustomerGroup_Id" });
            AddPrimaryKey("dbo.ChatProfileOperatorGroups", new[] { "OperatorGroup_Id", "ChatProfile_Id" });
            // Indexes and foreign keys on the restored tables are added only after the data is
            // back, so each existing value already has a matching row. The links from items and
            // groups to the link table cascade, as they did before Up.
            CreateIndex("dbo.PortalItemPortalGroups", "PortalGroup_Id");
            CreateIndex("dbo.PortalItemPortalGroups", "PortalItem_Id");
            CreateIndex("dbo.PortalItems", "ServiceId");
            CreateIndex("dbo.Tickets", "PortalGroupId");
            AddForeignKey("dbo.PortalItems", "ServiceId", "dbo.Services", "Id");
            AddForeignKey("dbo.Tickets", "PortalGroupId", "dbo.PortalGroups", "Id");
            AddForeignKey("dbo.PortalItemPortalGroups", "PortalGroup_Id", "dbo.PortalGroups", "Id", cascadeDelete: true);
            AddForeignKey("dbo.PortalItemPortalGroups", "PortalItem_Id", "dbo.PortalItems", "Id", cascadeDelete: true);
            RenameTable("dbo.CustomerGroupServices", "ServiceCustomerGroups");
            RenameTable("dbo.ChatProfileOperatorGroups", "OperatorGroupChatProfiles");
        }
    }
}
