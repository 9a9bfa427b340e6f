/*
 * Schema migration that attaches a "CaseSensitive" column annotation to seven string columns: four
 * in calendar, ticket and survey tables, and three in the mobile device tables. Up sets the
 * annotation to "True", and Down clears it again. Every column keeps the same length, nullability
 * and Unicode setting in both directions. Entity Framework passes the annotation's old and new
 * values to its migration SQL generator, so the database change depends on how that generator
 * handles the "CaseSensitive" key. Each method first drops the foreign keys, indexes and primary
 * keys built on these columns, then alters the columns, then rebuilds the dropped objects in
 * reverse order.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Collections.Generic;
    using System.Data.Entity.Infrastructure.Annotations;
    using System.Data.Entity.Migrations;
    
    public partial class CaseSensitive : DbMigration
    {
        /// <summary>
        /// Runs in three phases: tear down the dependent constraints, alter the columns, then
        /// recreate the constraints with the same definitions they had before.
        /// </summary>
        public override void Up()
        {
            // Both foreign keys point at the MobileDevices primary key, so they must go first;
            // that key cannot be dropped while another table still references it.
            DropForeignKey("dbo.MobileDevicePushNotificationTypes", new[] { "MobileDeviceId", "Platform" }, "dbo.MobileDevices");
            DropForeignKey("dbo.MobileDevicePushNotifications", new[] { "MobileDeviceId", "Platform" }, "dbo.MobileDevices");
            // An indexed column generally cannot be altered in place, so each index on an affected
            // column is removed here and recreated after the AlterColumn calls.
            DropIndex("dbo.CalendarSchedulers", new[] { "UniqueId" });
            DropIndex("dbo.TicketMessages", new[] { "DeliveredEmailUniqueId" });
            DropIndex("dbo.TicketSatisfactions", new[] { "UrlHash" });
            DropIndex("dbo.SurveyData", new[] { "UrlHash" });
            DropIndex("dbo.MobileDevicePushNotifications", new[] { "MobileDeviceId", "Platform" });
            DropIndex("dbo.MobileDevicePushNotificationTypes", new[] { "MobileDeviceId", "Platform" });
            // MobileDevices.Id and MobileDevicePushNotificationTypes.MobileDeviceId are both key
            // columns, so their primary keys are dropped before those columns are altered.
            DropPrimaryKey("dbo.MobileDevices");
            DropPrimaryKey("dbo.MobileDevicePushNotificationTypes");
            // Only the annotation differs from the column's current shape: oldValue null means the
            // annotation is being added, and the length of 15 is restated unchanged.
            AlterColumn("dbo.CalendarSchedulers", "UniqueId", c => c.String(maxLength: 15, annotations: new Dictionary<string, AnnotationValues>
                {
                    { 
                        "CaseSensitive",
                        new AnnotationValues(oldValue: null, newValue: "True")
                    },
                }));
            AlterColumn("dbo.TicketMessages", "DeliveredEmailUniqueId", c => c.String(maxLength: 256, annotations: new Dictionary<string, AnnotationValues>
                {
                    { 
                        "CaseSensitive",
                        new AnnotationValues(oldValue: null, newValue: "True")
                    },
                }));
            AlterColumn("dbo.TicketSatisfactions", "UrlHash", c => c.String(maxLength: 36, annotations: new Dictionary<string, AnnotationValues>
                {
                    { 
                        "CaseSensitive",
                        new AnnotationValues(oldValue: null, newValue: "True")
                    },
                }));
            AlterColumn("dbo.SurveyData", "UrlHash", c => c.String(maxLength: 36, annotations: new Dictionary<string, AnnotationValues>
                {
                    { 
                        "CaseSensitive",
                        new AnnotationValues(oldValue: null, newValue: "True")
                    },
                }));
            // This column has no nullable argument, so it stays nullable; rows with a null
            // MobileDeviceId are not checked by the foreign key that is added back at the end.
            AlterColumn("dbo.MobileDevicePushNotifications", "MobileDeviceId", c => c.String(maxLength: 256, unicode: false, annotations: new Dictionary<string, AnnotationValues>
                {
                    { 
                        "CaseSensitive",
                        new AnnotationValues(oldValue: null, newValue: "True")
                    },
                }));
            // Id and Platform together form the MobileDevices key, and only Id is changed;
            // Platform keeps its current definition.
            AlterColumn("dbo.MobileDevices", "Id", c => c.String(nullable: false, maxLength: 256, unicode: false, annotations: new Dictionary<string, AnnotationValues>
                {
                    { 
                        "CaseSensitive",
                        new AnnotationValues(oldValue: null, newValue: "True")
                    },
                }));
            AlterColumn("dbo.MobileDevicePushNotificationTypes", "MobileDeviceId", c => c.String(nullable: false, maxLength: 256, unicode: false, annotations: new Dictionary<string, AnnotationValues>
                {
                    { 
                        "CaseSensitive",
                        new AnnotationValues(oldValue: null, newValue: "True")
                    },
                }));
            // Primary keys come back before the foreign keys, because each foreign key must
            // reference an existing key on MobileDevices(Id, Platform).
            AddPrimaryKey("dbo.MobileDevices", new[] { "Id", "Platform" });
            // The key spans three columns, so one device and platform pair can hold several rows,
            // one for each GeneralNotificationType.
            AddPrimaryKey("dbo.MobileDevicePushNotificationTypes", new[] { "MobileDeviceId", "Platform", "GeneralNotificationType" });
            CreateIndex("dbo.CalendarSchedulers", "UniqueId");
            CreateIndex("dbo.TicketMessages", "DeliveredEmailUniqueId");
            // Both UrlHash indexes are recreated as unique, so creating them fails if duplicate
            // UrlHash values exist at that point.
            CreateIndex("dbo.TicketSatisfactions", "UrlHash", unique: true);
            CreateIndex("dbo.SurveyData", "UrlHash", unique: true);
            CreateIndex("dbo.MobileDevicePushNotifications", new[] { "MobileDeviceId", "Platform" });
            CreateIndex("dbo.MobileDevicePushNotificationTypes", new[] { "MobileDeviceId", "Platform" });
            // With cascadeDelete, deleting a MobileDevices row also deletes its notification type
            // rows.
            AddForeignKey("dbo.MobileDevicePushNotificationTypes", new[] { "MobileDeviceId", "Platform" }, "dbo.MobileDevices", new[] { "Id", "Platform" }, cascadeDelete: true);
            // This key has no cascade, so a device that push notifications still reference cannot
            // be deleted until those rows are removed or repointed.
            AddForeignKey("dbo.MobileDevicePushNotifications", new[] { "MobileDeviceId", "Platform" }, "dbo.MobileDevices", new[] { "Id", "Platform" });
        }
        
        /// <summary>
        /// Mirrors Up with every step in reverse order; each AnnotationValues goes from "True" back
        /// to null, which removes the annotation and leaves the column shape as it is.
        /// </summary>
        public override void Down()
        {
            // Foreign keys are again dropped before the primary key they reference, just as in Up.
            DropForeignKey("dbo.MobileDevicePushNotifications", new[] { "MobileDeviceId", "Platform" }, "dbo.MobileDevices");
            DropForeignKey("dbo.MobileDevicePushNotificationTypes", new[] { "MobileDeviceId", "Platform" }, "dbo.MobileDevices");
            DropIndex("dbo.MobileDevicePushNotificationTypes", new[] { "MobileDeviceId", "Platform" });
            DropIndex("dbo.MobileDevicePushNotifications", new[] { "MobileDeviceId", "Platform" });
            DropIndex("dbo.SurveyData", new[] { "UrlHash" });
            DropIndex("dbo.TicketSatisfactions", new[] { "UrlHash" });
            DropIndex("dbo.TicketMessages", new[] { "DeliveredEmailUniqueId" });
            DropIndex("dbo.CalendarSchedulers", new[] { "UniqueId" });
            // The notification types key is dropped before the MobileDevices key, the reverse of
            // the order Up used.
            DropPrimaryKey("dbo.MobileDevicePushNotificationTypes");
            DropPrimaryKey("dbo.MobileDevices");
            // The columns are altered in the reverse order from Up. Every altered column has
            // already been freed from its index and key above.
            AlterColumn("dbo.MobileDevicePushNotificationTypes", "MobileDeviceId", c => c.String(nullable: false, maxLength: 256, unicode: false, annotations: new Dictionary<string, AnnotationValues>
                {
                    { 
                        "CaseSensitive",
                        new AnnotationValues(oldValue: "True", newValue: null)
                    },
                }));
            AlterColumn("dbo.MobileDevices", "Id", c => c.String(nullable: false, maxLength: 256, unicode: false, annotations: new Dictionary<string, AnnotationValues>
                {
                    { 
                        "CaseSensitive",
                        new AnnotationValues(oldValue: "True", newValue: null)
                    },
                }));
            AlterColumn("dbo.MobileDevicePushNotifications", "MobileDeviceId", c => c.String(maxLength: 256, unicode: false, annotations: new Dictionary<string, AnnotationValues>
                {
                    { 
                        "CaseSensitive",
                        new AnnotationValues(oldValue: "True", newValue: null)
                    },
                }));
            AlterColumn("dbo.SurveyData", "UrlHash", c => c.String(maxLength: 36, annotations: new Dictionary<string, AnnotationValues>
                {
                    { 
                        "CaseSensitive",
                        new AnnotationValues(oldValue: "True", newValue: null)
                    },
                }));
            AlterColumn("dbo.TicketSatisfactions", "UrlHash", c => c.String(maxLength: 36, annotations: new Dictionary<string, AnnotationValues>
                {
                    { 
                        "CaseSensitive",
                        new AnnotationValues(oldValue: "True", newValue: null)
                    },
                }));
            AlterColumn("dbo.TicketMessages", "DeliveredEmailUniqueId", c => c.String(maxLength: 256, annotations: new Dictionary<string, AnnotationValues>
                {
                    { 
                        "CaseSensitive",
                        new AnnotationValues(oldValue: "True", newValue: null)
                    },
                }));
            AlterColumn("dbo.CalendarSchedulers", "UniqueId", c => c.String(maxLength: 15, annotations: new Dictionary<string, AnnotationValues>
                {
                    { 
                        "CaseSensitive",
                        new AnnotationValues(oldValue: "True", newValue: null)
                    },
                }));
            // The recreated keys and indexes match those in Up exactly, so running Up and then
            // Down leaves the same constraints in place.
            AddPrimaryKey("dbo.MobileDevicePushNotificationTypes", new[] { "MobileDeviceId", "Platform", "GeneralNotificationType" });
            AddPrimaryKey("dbo.MobileDevices", new[] { "Id", "Platform" });
            CreateIndex("dbo.MobileDevicePushNotificationTypes", new[] { "MobileDeviceId", "Platform" });
            CreateIndex("dbo.MobileDevicePushNotifications", new[] { "MobileDeviceId", "Platform" });
            CreateIndex("dbo.SurveyData", "UrlHash", unique: true);
            CreateIndex("dbo.TicketSatisfactions", "UrlHash", unique: true);
            CreateIndex("dbo.TicketMessages", "DeliveredEmailUniqueId");
            CreateIndex("dbo.CalendarSchedulers", "UniqueId");
            // The foreign keys are restored last, keeping the same cascade setting each had
            // before: cascade on notification types and none on push notifications.
            AddForeignKey("dbo.MobileDevicePushNotifications", new[] { "MobileDeviceId", "Platform" }, "dbo.MobileDevices", new[] { "Id", "Platform" });
            AddForeignKey("dbo.MobileDevicePushNotificationTypes", new[] { "MobileDeviceId", "Platform" }, "dbo.MobileDevices", new[] { "Id", "Platform" }, cascadeDelete: true);
        }
    }
}
