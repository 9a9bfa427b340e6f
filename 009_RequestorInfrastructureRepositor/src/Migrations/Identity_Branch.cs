namespace Requestor.Infrastructure.Repository.EF.Migrations {
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    using Requestor.Domain.Enumerations;
    using Requestor.Domain.Model.Enumerations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class Identity_Branch : DbMigration, IMigrationMetadata {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Identity_Branch));

        string IMigrationMetadata.Id
        {
            get { return "201707171209549_Identity_Branch"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        public override void Up() {
            
            Identity_Up();
            Domain_Up();
            UserDetailReference_Up();
            UserDetailTimeZoneValueNotRequired_Up();
            UserSecondaryEmails_Up();
            UserAwaitingForEmailVerification_Up();
            ChangePasswordEmailLinkAddEmailAddress_Up();
            UserAwaitingForApproval_Language_Up();
            CustomerFields_Up();
            UserFields_Up();
            UserApprovalFields_Up();
        }

        public override void Down() {
            UserApprovalFields_Down();
            UserFields_Down();
            CustomerFields_Down();
            UserAwaitingForApproval_Language_Down();
            ChangePasswordEmailLinkAddEmailAddress_Down();
            UserAwaitingForEmailVerification_Down();
            UserSecondaryEmails_Down();
            UserDetailTimeZoneValueNotRequired_Down();
            UserDetailReference_Down();
            Domain_Down();
        }

        private void Identity_Up()
        {
            Sql($@"  IF OBJECT_ID('AspNetUserRoles', 'U') IS NOT NULL
                    BEGIN
                        DROP TABLE AspNetUserRoles;
                    END

                    IF OBJECT_ID('AspNetUserClaims', 'U') IS NOT NULL
                    BEGIN
                        DROP TABLE AspNetUserClaims;
                    END

                    IF OBJECT_ID('AspNetUserLogins', 'U') IS NOT NULL
                    BEGIN
                        DROP TABLE AspNetUserLogins;
                    END

                    IF OBJECT_ID('AspNetRoles', 'U') IS NOT NULL
                    BEGIN
                        DROP TABLE AspNetRoles;
                    END

                    IF OBJECT_ID('AspNetUsers', 'U') IS NOT NULL
                    BEGIN
                        DROP TABLE AspNetUsers;
                    END

                    IF OBJECT_ID('Applications', 'U') IS NOT NULL 
                    BEGIN
						CREATE TABLE [dbo].[AspNetUsers] (
							[Id]            VARCHAR (184) NOT NULL,
							[UserName]      NVARCHAR (MAX) NULL,
							[PasswordHash]  NVARCHAR (MAX) NULL,
							[SecurityStamp] NVARCHAR (MAX) NULL,
							[Discriminator] NVARCHAR (128) NULL,
							[ApplicationId]                          UNIQUEIDENTIFIER NULL,
							[LegacyPasswordHash]  NVARCHAR (MAX) NULL,
							[IsAnonymous]      BIT              DEFAULT ((0)) NOT NULL,
							[LastActivityDateUtc]                    DATETIME2        DEFAULT GETDATE() NOT NULL,
							[Email]                                  NVARCHAR (256)   NULL,
							[PasswordQuestion]                       NVARCHAR (256)   NULL,
							[PasswordAnswer]                         NVARCHAR (128)   NULL,
							[IsApproved]                             BIT    DEFAULT ((0))          NOT NULL,
							[IsLockedOut]                            BIT    DEFAULT ((0))          NOT NULL,
							[CreateDateUtc]                          DATETIME2 DEFAULT GETDATE() NOT NULL,
							[LastLoginDateUtc]                       DATETIME2         NULL,
							[LastPasswordChangedDateUtc]             DATETIME2         NULL,
							[LastLockoutDateUtc]                     DATETIME2         NULL,
							[FailedPasswordAttemptCount]             INT        DEFAULT ((0))      NOT NULL,
							[FailedPasswordAttemptWindowStart]       DATETIME2 DEFAULT GETDATE() NOT NULL,
							[FailedPasswordAnswerAttemptCount]       INT        DEFAULT ((0))      NOT NULL,
							[FailedPasswordAnswerAttemptWindowStart] DATETIME2 DEFAULT GETDATE()        NOT NULL,
							[Comment]                                NTEXT            NULL,
							[EmailConfirmed] BIT DEFAULT ((0))  NOT NULL,
							[PhoneNumber] NVARCHAR (MAX) NULL,
							[PhoneNumberConfirmed] BIT DEFAULT ((0))    NOT NULL,
							[TwoFactorEnabled] BIT DEFAULT ((0))    NOT NULL,
							[LockoutEndDateUtc] DATETIME2 NULL,
							[LockoutEnabled] BIT DEFAULT ((1))  NOT NULL,
							[AccessFailedCount] INT DEFAULT ((0))   NOT NULL,
                            [AccountStorage] INT DEFAULT ((1))   NOT NULL
							CONSTRAINT [PK_dbo.AspNetUsers] PRIMARY KEY CLUSTERED ([Id] ASC),
							FOREIGN KEY ([ApplicationId]) REFERENCES [dbo].[Applications] ([ApplicationId]),
						);
					END

                    IF OBJECT_ID('Users', 'U') IS NOT NULL AND OBJECT_ID('Memberships', 'U') IS NOT NULL 
                    BEGIN
					    DECLARE @applicationId UNIQUEIDENTIFIER
						SET @applicationId = (SELECT TOP 1 ApplicationId FROM Users GROUP BY ApplicationId ORDER BY COUNT(ApplicationId) DESC)

                        --uzivatele z SQL + AD kvuli rolim
                        INSERT INTO AspNetUsers(Id,UserName,PasswordHash,Discriminator,SecurityStamp,
                        ApplicationId,IsAnonymous,LastActivityDateUtc,LegacyPasswordHash,
                        Email,PasswordQuestion,PasswordAnswer,IsApproved,IsLockedOut,CreateDateUtc,
                        LastLoginDateUtc,LastPasswordChangedDateUtc,LastLockoutDateUtc,FailedPasswordAttemptCount,
                        FailedPasswordAnswerAttemptWindowStart,FailedPasswordAnswerAttemptCount,FailedPasswordAttemptWindowStart,Comment, 	
	                        EmailConfirmed,
	                        PhoneNumberConfirmed,
	                        TwoFactorEnabled,
	                        LockoutEnabled,
	                        AccessFailedCount,
                            AccountStorage
                        )
                        SELECT 
							LOWER(Users.UserId),
							Users.UserName,
							(Memberships.Password+'|'+CAST(Memberships.PasswordFormat as varchar)+'|'+Memberships.PasswordSalt),
							'User',
							(CASE WHEN Memberships.UserId IS NOT NULL THEN NewID() ELSE NULL END),
							Users.ApplicationId,
							Users.IsAnonymous,
							Users.LastActivityDate,
							Memberships.Password,
							Memberships.Email,
							Memberships.PasswordQuestion,
							Memberships.PasswordAnswer,
							(CASE WHEN Memberships.UserId IS NOT NULL THEN Memberships.IsApproved ELSE 0 END),
							(CASE WHEN Memberships.UserId IS NOT NULL THEN Memberships.IsLockedOut ELSE 0 END),
							(CASE WHEN Memberships.UserId IS NOT NULL THEN Memberships.CreateDate ELSE GETUTCDATE() END),
							Memberships.LastLoginDate,
							Memberships.LastPasswordChangedDate,
							Memberships.LastLockoutDate,
							(CASE WHEN Memberships.UserId IS NOT NULL THEN Memberships.FailedPasswordAttemptCount ELSE 0 END), 
							(CASE WHEN Memberships.UserId IS NOT NULL THEN Memberships.FailedPasswordAnswerAttemptWindowsStart ELSE '1754-01-01 00:00:00.000' END),
							(CASE WHEN Memberships.UserId IS NOT NULL THEN Memberships.FailedPasswordAnswerAttemptCount ELSE 0 END),
							(CASE WHEN Memberships.UserId IS NOT NULL THEN Memberships.FailedPasswordAttemptWindowStart ELSE '1754-01-01 00:00:00.000' END),
							Memberships.Comment,
							0, 0, 0, 0, 0,
							(CASE WHEN Memberships.UserId IS NOT NULL THEN 1 ELSE 2 END) --1 SQL, bylo v Memberships, 2 AD, nebylo v Memberships, jen v Users
                        FROM Users
                        LEFT OUTER JOIN Memberships ON Memberships.ApplicationId = Users.ApplicationId 
                        AND Users.UserId = Memberships.UserId;
                    END

                    CREATE TABLE [dbo].[AspNetRoles] (
                        [Id]   NVARCHAR (128) NOT NULL,
                        [Name] NVARCHAR (MAX) NOT NULL,
                        [Description] NVARCHAR (MAX) NULL,
                        PRIMARY KEY NONCLUSTERED ([Id] ASC),
                    );

                    IF OBJECT_ID('Roles', 'U') IS NOT NULL
                    BEGIN
                        INSERT INTO AspNetRoles(Id,Name)
                        SELECT LOWER(RoleId),RoleName
                        FROM Roles;
                    END

                    IF OBJECT_ID('AspNetUsers', 'U') IS NOT NULL AND OBJECT_ID('AspNetRoles', 'U') IS NOT NULL
                    BEGIN
						CREATE TABLE [dbo].[AspNetUserRoles] (
							[UserId] VARCHAR (184) NOT NULL,
							[RoleId] NVARCHAR (128) NOT NULL,
							CONSTRAINT [PK_dbo.AspNetUserRoles] PRIMARY KEY CLUSTERED ([UserId] ASC, [RoleId] ASC),
							CONSTRAINT [FK_dbo.AspNetUserRoles_dbo.AspNetRoles_RoleId] FOREIGN KEY ([RoleId]) REFERENCES [dbo].[AspNetRoles] ([Id]) ON DELETE CASCADE,
							CONSTRAINT [FK_dbo.AspNetUserRoles_dbo.AspNetUsers_UserId] FOREIGN KEY ([UserId]) REFERENCES [dbo].[AspNetUsers] ([Id]) ON DELETE CASCADE
						);
					END

                    IF OBJECT_ID('UsersInRoles', 'U') IS NOT NULL
                    BEGIN
                        INSERT INTO AspNetUserRoles(UserId,RoleId)
                        (SELECT LOWER(UserId),LOWER(RoleId)
                        FROM UsersInRoles WHERE LOWER(UserId) IN (SELECT Id FROM AspNetUsers));
                    END

                    IF OBJECT_ID('AspNetUsers', 'U') IS NOT NULL
                    BEGIN
						CREATE TABLE [dbo].[AspNetUserClaims] (
							[Id]         INT            IDENTITY (1, 1) NOT NULL,
							[ClaimType]  NVARCHAR (MAX) NULL,
							[ClaimValue] NVARCHAR (MAX) NULL,
							[User_Id]    VARCHAR (184) NOT NULL,
							CONSTRAINT [PK_dbo.AspNetUserClaims] PRIMARY KEY CLUSTERED ([Id] ASC),
							CONSTRAINT [FK_dbo.AspNetUserClaims_dbo.AspNetUsers_User_Id] FOREIGN KEY ([User_Id]) REFERENCES [dbo].[AspNetUsers] ([Id]) ON DELETE CASCADE
						);

						CREATE NONCLUSTERED INDEX [IX_User_Id]
							ON [dbo].[AspNetUserClaims]([User_Id] ASC);

						CREATE TABLE [dbo].[AspNetUserLogins] (
							[UserId]        VARCHAR (184) NOT NULL,
							[LoginProvider] NVARCHAR (128) NOT NULL,
							[ProviderKey]   NVARCHAR (128) NOT NULL,
							CONSTRAINT [PK_dbo.AspNetUserLogins] PRIMARY KEY CLUSTERED ([UserId] ASC, [LoginProvider] ASC, [ProviderKey] ASC),
							CONSTRAINT [FK_dbo.AspNetUserLogins_dbo.AspNetUsers_UserId] FOREIGN KEY ([UserId]) REFERENCES [dbo].[AspNetUsers] ([Id]) ON DELETE CASCADE
						);

						CREATE NONCLUSTERED INDEX [IX_UserId]
							ON [dbo].[AspNetUserLogins]([UserId] ASC);
					END");
        }

        private void Domain_Up()
        {
            AddColumn("dbo.AspNetUsers", "Domain", c => c.String());
        }

        private void Domain_Down()
        {
            DropColumn("dbo.AspNetUsers", "Domain");
        }

        private void UserDetailReference_Up()
        {
            Sql("Delete from [dbo].[UserDetails] where UserProviderKey not in (Select Id from [dbo].[AspNetUsers]);");

            DropForeignKey("dbo.AspNetUserClaims", "User_Id", "dbo.AspNetUsers");
            DropForeignKey("dbo.AspNetUserLogins", "UserId", "dbo.AspNetUsers");
            DropForeignKey("dbo.AspNetUserRoles", "UserId", "dbo.AspNetUsers");
            Sql("IF EXISTS (SELECT 1 FROM sys.indexes WHERE name = 'IX_UserId' AND object_id = OBJECT_ID('dbo.AspNetUserRoles')) DROP INDEX [IX_UserId] ON [dbo].[AspNetUserRoles]");
            DropIndex("dbo.AspNetUserClaims", new[] { "User_Id" });
            DropIndex("dbo.AspNetUserLogins", new[] { "UserId" });
            DropPrimaryKey("dbo.AspNetUserRoles");
            DropPrimaryKey("dbo.AspNetUsers");
            DropPrimaryKey("dbo.AspNetUserLogins");
            AlterColumn("dbo.AspNetUserRoles", "UserId", c => c.String(nullable: false, maxLength: 184, unicode: false));
            AlterColumn("dbo.AspNetUsers", "Id", c => c.String(nullable: false, maxLength: 184, unicode: false));
            AlterColumn("dbo.AspNetUserClaims", "User_Id", c => c.String(nullable: false, maxLength: 184, unicode: false));
            AlterColumn("dbo.AspNetUserLogins", "UserId", c => c.String(nullable: false, maxLength: 184, unicode: false));
            AddPrimaryKey("dbo.AspNetUserRoles", new[] { "UserId", "RoleId" });
            AddPrimaryKey("dbo.AspNetUsers", "Id");
            AddPrimaryKey("dbo.AspNetUserLogins", new[] { "LoginProvider", "ProviderKey", "UserId" });
            CreateIndex("dbo.AspNetUserRoles", "UserId");
            CreateIndex("dbo.UserDetails", "UserProviderKey");
            CreateIndex("dbo.AspNetUserClaims", "User_Id");
            CreateIndex("dbo.AspNetUserLogins", "UserId");
            AddForeignKey("dbo.UserDetails", "UserProviderKey", "dbo.AspNetUsers", "Id", cascadeDelete: true);
            AddForeignKey("dbo.AspNetUserClaims", "User_Id", "dbo.AspNetUsers", "Id", cascadeDelete: true);
            AddForeignKey("dbo.AspNetUserLogins", "UserId", "dbo.AspNetUsers", "Id", cascadeDelete: true);
            AddForeignKey("dbo.AspNetUserRoles", "UserId", "dbo.AspNetUsers", "Id", cascadeDelete: true);
        }

        private void UserDetailReference_Down()
        {
            DropForeignKey("dbo.AspNetUserRoles", "UserId", "dbo.AspNetUsers");
            DropForeignKey("dbo.AspNetUserLogins", "UserId", "dbo.AspNetUsers");
            DropForeignKey("dbo.AspNetUserClaims", "User_Id", "dbo.AspNetUsers");
            DropForeignKey("dbo.UserDetails", "UserProviderKey", "dbo.AspNetUsers");
            DropIndex("dbo.AspNetUserLogins", new[] { "UserId" });
            DropIndex("dbo.AspNetUserClaims", new[] { "User_Id" });
            DropIndex("dbo.UserDetails", new[] { "UserProviderKey" });
            DropIndex("dbo.AspNetUserRoles", new[] { "UserId" });
            DropPrimaryKey("dbo.AspNetUserLogins");
            DropPrimaryKey("dbo.AspNetUsers");
            DropPrimaryKey("dbo.AspNetUserRoles");
            AlterColumn("dbo.AspNetUserLogins", "UserId", c => c.String(nullable: false, maxLength: 128));
            AlterColumn("dbo.AspNetUserClaims", "User_Id", c => c.String(nullable: false, maxLength: 128));
            AlterColumn("dbo.AspNetUsers", "Id", c => c.String(nullable: false, maxLength: 128));
            AlterColumn("dbo.AspNetUserRoles", "UserId", c => c.String(nullable: false, maxLength: 128));
            AddPrimaryKey("dbo.AspNetUserLogins", new[] { "LoginProvider", "ProviderKey", "UserId" });
            AddPrimaryKey("dbo.AspNetUsers", "Id");
            AddPrimaryKey("dbo.AspNetUserRoles", new[] { "UserId", "RoleId" });
            CreateIndex("dbo.AspNetUserLogins", "UserId");
            CreateIndex("dbo.AspNetUserClaims", "User_Id");
            CreateIndex("dbo.AspNetUserRoles", "UserId");
            AddForeignKey("dbo.AspNetUserRoles", "UserId", "dbo.AspNetUsers", "Id", cascadeDelete: true);
            AddForeignKey("dbo.AspNetUserLogins", "UserId", "dbo.AspNetUsers", "Id", cascadeDelete: true);
            AddForeignKey("dbo.AspNetUserClaims", "User_Id", "dbo.AspNetUsers", "Id", cascadeDelete: true);
        }

        private void UserDetailTimeZoneValueNotRequired_Up()
        {
            AlterColumn("dbo.UserDetails", "TimeZoneValue", c => c.String(maxLength: 256));
        }

        private void UserDetailTimeZoneValueNotRequired_Down()
        {
            AlterColumn("dbo.UserDetails", "TimeZoneValue", c => c.String(nullable: false, maxLength: 256));
        }

        private void UserSecondaryEmails_Up()
        {
            CreateTable(
                "dbo.UserSecondaryEmails",
                c => new
                {
                    UserId = c.String(nullable: false, maxLength: 184, unicode: false),
                    Email = c.String(nullable: false, maxLength: 254),
                    IsAWS = c.Boolean(nullable: false),
                })
                .PrimaryKey(t => new { t.UserId, t.Email })
                .ForeignKey("dbo.AspNetUsers", t => t.UserId, cascadeDelete: true)
                .Index(t => t.UserId);
        }

        private void UserSecondaryEmails_Down()
        {
            DropForeignKey("dbo.UserSecondaryEmails", "UserId", "dbo.AspNetUsers");
            DropIndex("dbo.UserSecondaryEmails", new[] { "UserId" });
            DropTable("dbo.UserSecondaryEmails");
        }

        private void UserAwaitingForEmailVerification_Up()
        {
            CreateTable(
                "dbo.UsersAwaitingForEmailVerification",
                c => new
                {
                    UserId = c.String(maxLength: 184, unicode: false),
                    Key = c.Guid(nullable: false),
                    Email = c.String(nullable: false, maxLength: 254),
                    Expiration = c.DateTime(nullable: false),
                    IsAWS = c.Boolean(nullable: false),
                })
                .PrimaryKey(t => t.Key);

            AlterColumn("dbo.Events", "UserProviderKey", c => c.String(nullable: false, maxLength: 184, unicode: false));
        }

        private void UserAwaitingForEmailVerification_Down()
        {
            AlterColumn("dbo.Events", "UserProviderKey", c => c.String(nullable: false));
            DropTable("dbo.UsersAwaitingForEmailVerification");
        }

        private void ChangePasswordEmailLinkAddEmailAddress_Up()
        {
            Sql("DELETE FROM [dbo].[ChangePasswordEmailLinks]");
            AddColumn("dbo.ChangePasswordEmailLinks", "Email", c => c.String(nullable: false, maxLength: 254));
        }

        private void ChangePasswordEmailLinkAddEmailAddress_Down()
        {
            DropColumn("dbo.ChangePasswordEmailLinks", "Email");
        }

        private void UserAwaitingForApproval_Language_Up()
        {
            AddColumn("dbo.UserAwaitingForApproval", "Language", c => c.Int(nullable: false));
            DropColumn("dbo.UserAwaitingForApproval", "ChangePasswordAfterLogging");
            DropColumn("dbo.UserAwaitingForApproval", "Description");
        }

        private void UserAwaitingForApproval_Language_Down()
        {
            AddColumn("dbo.UserAwaitingForApproval", "Description", c => c.String());
            AddColumn("dbo.UserAwaitingForApproval", "ChangePasswordAfterLogging", c => c.Boolean(nullable: false));
            DropColumn("dbo.UserAwaitingForApproval", "Language");
        }

        private void CustomerFields_Up()
        {
            CreateTable(
                "dbo.CustomerFieldData",
                c => new
                {
                    CustomerFieldId = c.Int(nullable: false),
                    CustomerId = c.Int(nullable: false),
                    TextBoxValue = c.String(),
                    NumberBoxValue = c.Double(),
                    DateBoxMinYear = c.Long(),
                    CheckBoxValue = c.Boolean(),
                    DateTimeValue = c.DateTime(),
                    CustomerFieldItemId = c.Int(),
                })
                .PrimaryKey(t => new { t.CustomerFieldId, t.CustomerId })
                .ForeignKey("dbo.Customers", t => t.CustomerId, cascadeDelete: true)
                .ForeignKey("dbo.CustomerFields", t => t.CustomerFieldId, cascadeDelete: true)
                .ForeignKey("dbo.CustomerFieldItems", t => t.CustomerFieldItemId)
                .Index(t => t.CustomerFieldId)
                .Index(t => t.CustomerId)
                .Index(t => t.CustomerFieldItemId);
            
            CreateTable(
                "dbo.CustomerFields",
                c => new
                {
                    Id = c.Int(nullable: false, identity: true),
                    FieldType = c.Int(nullable: false),
                    CustomFieldType = c.Int(),
                    Index = c.Int(nullable: false),
                    CustomFieldTitle = c.String(maxLength: 256),
                    Required = c.Boolean(nullable: false),
                    DoNotShow = c.Boolean(nullable: false),
                    IsUnique = c.Boolean(nullable: false),
                    Join = c.String(),
                    DefaultValue = c.String(maxLength: 256),
                    PleaseSelect = c.Boolean(nullable: false),
                    MinYear = c.Int(),
                    MaxYear = c.Int(),
                })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.CustomerFieldItems",
                c => new
                {
                    Id = c.Int(nullable: false, identity: true),
                    Value = c.String(nullable: false, maxLength: 255),
                    Index = c.Int(nullable: false),
                    CustomerFieldId = c.Int(nullable: false),
                })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.CustomerFields", t => t.CustomerFieldId, cascadeDelete: true)
                .Index(t => t.CustomerFieldId);
            
            CreateTable(
                "dbo.CustomerGridColumns",
                c => new
                {
                    Id = c.Int(nullable: false, identity: true),
                    CustomerFieldId = c.Int(nullable: false),
                    UserProviderKey = c.String(maxLength: 184, unicode: false),
                    Width = c.Int(),
                    Index = c.Int(nullable: false),
                    Expanded = c.Boolean(nullable: false),
                })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.CustomerFields", t => t.CustomerFieldId)
                .Index(t => t.CustomerFieldId);

            AddColumn("dbo.Events", "CustomerId", c => c.Int());
            AddColumn("dbo.Events", "CustomerName", c => c.String(maxLength: 256));
            AddColumn("dbo.Events", "PropertyName", c => c.String(maxLength: 256));
            CreateIndex("dbo.Events", "CustomerId");
            AddForeignKey("dbo.Events", "CustomerId", "dbo.Customers", "Id");

            Sql("INSERT INTO dbo.CustomerFields (FieldType, [Index], Required, DoNotShow, IsUnique, PleaseSelect) VALUES ( " + ((int)CustomerFieldTypeEnum.Name).ToString() + ", 0, 1, 0, 0, 0)");
            Sql("INSERT INTO dbo.CustomerFields (FieldType, [Index], Required, DoNotShow, IsUnique, PleaseSelect) VALUES ( " + ((int)CustomerFieldTypeEnum.StreetNumber).ToString() + ", 1, 0, 0, 0, 0)");
            Sql("INSERT INTO dbo.CustomerFields (FieldType, [Index], Required, DoNotShow, IsUnique, PleaseSelect) VALUES ( " + ((int)CustomerFieldTypeEnum.City).ToString() + ", 2, 0, 0, 0, 0)");
            Sql("INSERT INTO dbo.CustomerFields (FieldType, [Index], Required, DoNotShow, IsUnique, PleaseSelect) VALUES ( " + ((int)CustomerFieldTypeEnum.Phone).ToString() + ", 3, 0, 0, 0, 0)");
            Sql("INSERT INTO dbo.CustomerFields (FieldType, [Index], Required, DoNotShow, IsUnique, PleaseSelect) VALUES ( " + "18" + ", 4, 0, 0, 0, 0)");
            Sql("INSERT INTO dbo.CustomerFields (FieldType, [Index], Required, DoNotShow, IsUnique, PleaseSelect) VALUES ( " + ((int)CustomerFieldTypeEnum.Www).ToString() + ", 5, 0, 0, 0, 0)");
            Sql("INSERT INTO dbo.CustomerFields (FieldType, [Index], Required, DoNotShow, IsUnique, PleaseSelect) VALUES ( " + "19" + ", 6, 0, 0, 0, 0)");
            Sql("INSERT INTO dbo.CustomerFields (FieldType, [Index], Required, DoNotShow, IsUnique, PleaseSelect) VALUES ( " + "20" + ", 7, 0, 0, 0, 0)");
            Sql("INSERT INTO dbo.CustomerFields (FieldType, [Index], Required, DoNotShow, IsUnique, PleaseSelect) VALUES ( " + ((int)CustomerFieldTypeEnum.CountryCode).ToString() + ", 8, 0, 0, 0, 0)");
            Sql("INSERT INTO dbo.CustomerFields (FieldType, [Index], Required, DoNotShow, IsUnique, PleaseSelect) VALUES ( " + ((int)CustomerFieldTypeEnum.Description).ToString() + ", 9, 0, 0, 0, 0)");
            Sql("INSERT INTO dbo.CustomerFields (FieldType, [Index], Required, DoNotShow, IsUnique, PleaseSelect) VALUES ( " + ((int)CustomerFieldTypeEnum.Email).ToString() + ", 10, 0, 0, 0, 0)");
            Sql("INSERT INTO dbo.CustomerFields (FieldType, [Index], Required, DoNotShow, IsUnique, PleaseSelect) VALUES ( " + ((int)CustomerFieldTypeEnum.PostalCode).ToString() + ", 11, 0, 0, 0, 0)");

            Sql(
            @"
            IF EXISTS (SELECT IdentificationNumber FROM dbo.Customers WHERE IdentificationNumber IS NOT NULL) BEGIN
                INSERT INTO dbo.CustomerFields (FieldType, CustomFieldType, CustomFieldTitle, [Index], Required, DoNotShow, IsUnique, PleaseSelect) 
                                        VALUES ( " + ((int)CustomerFieldTypeEnum.Custom).ToString() + "," + ((int)CustomFieldTypeEnum.Textbox).ToString() + @",'IČ', 12, 0, 0, 0, 0)

                INSERT INTO dbo.CustomerFieldData(TextBoxValue, CustomerId, CustomerFieldId)
                                SELECT IdentificationNumber, Id, (SELECT SCOPE_IDENTITY())
                                FROM dbo.Customers
                                WHERE IdentificationNumber IS NOT NULL
            END"
            );

            Sql(
           @"
            IF EXISTS (SELECT TaxIdentificationNumber FROM dbo.Customers WHERE TaxIdentificationNumber IS NOT NULL) BEGIN
                INSERT INTO dbo.CustomerFields (FieldType, CustomFieldType, CustomFieldTitle, [Index], Required, DoNotShow, IsUnique, PleaseSelect) VALUES ( " + ((int)CustomerFieldTypeEnum.Custom).ToString() + "," + ((int)CustomFieldTypeEnum.Textbox).ToString() + @",'DIČ', 13, 0, 0, 0, 0)

                INSERT INTO dbo.CustomerFieldData(TextBoxValue,CustomerId, CustomerFieldId)
                                SELECT TaxIdentificationNumber, Id, (SELECT SCOPE_IDENTITY())
                                FROM dbo.Customers
                                WHERE TaxIdentificationNumber IS NOT NULL
            END"
            );

            DropColumn("dbo.Customers", "IdentificationNumber");
            DropColumn("dbo.Customers", "TaxIdentificationNumber");
        }

        private void CustomerFields_Down()
        {
            AddColumn("dbo.Customers", "TaxIdentificationNumber", c => c.String(maxLength: 256));
            AddColumn("dbo.Customers", "IdentificationNumber", c => c.String(maxLength: 256));
            DropForeignKey("dbo.Events", "CustomerId", "dbo.Customers");
            DropForeignKey("dbo.CustomerFieldData", "CustomerFieldItemId", "dbo.CustomerFieldItems");
            DropForeignKey("dbo.CustomerFieldData", "CustomerFieldId", "dbo.CustomerFields");
            DropForeignKey("dbo.CustomerGridColumns", "CustomerFieldId", "dbo.CustomerFields");
            DropForeignKey("dbo.CustomerFieldItems", "CustomerFieldId", "dbo.CustomerFields");
            DropForeignKey("dbo.CustomerFieldData", "CustomerId", "dbo.Customers");
            DropIndex("dbo.Events", new[] { "CustomerId" });
            DropIndex("dbo.CustomerGridColumns", new[] { "CustomerFieldId" });
            DropIndex("dbo.CustomerFieldItems", new[] { "CustomerFieldId" });
            DropIndex("dbo.CustomerFieldData", new[] { "CustomerFieldItemId" });
            DropIndex("dbo.CustomerFieldData", new[] { "CustomerId" });
            DropIndex("dbo.CustomerFieldData", new[] { "CustomerFieldId" });
            DropColumn("dbo.Events", "PropertyName");
            DropColumn("dbo.Events", "CustomerName");
            DropColumn("dbo.Events", "CustomerId");
            DropTable("dbo.CustomerGridColumns");
            DropTable("dbo.CustomerFieldItems");
            DropTable("dbo.CustomerFields");
            DropTable("dbo.CustomerFieldData");
        }


        private void UserFields_Up()
        {
            CreateTable(
                "dbo.UserFieldData",
                c => new
                {
                    UserFieldId = c.Int(nullable: false),
                    UserId = c.String(nullable: false, maxLength: 184, unicode: false),
                    TextBoxValue = c.String(),
                    NumberBoxValue = c.Double(),
                    DateBoxMinYear = c.Long(),
                    CheckBoxValue = c.Boolean(),
                    DateTimeValue = c.DateTime(),
                    UserFieldItemId = c.Int(),
                })
                .PrimaryKey(t => new { t.UserFieldId, t.UserId })
                .ForeignKey("dbo.AspNetUsers", t => t.UserId, cascadeDelete: true)
                .ForeignKey("dbo.UserFields", t => t.UserFieldId, cascadeDelete: true)
                .ForeignKey("dbo.UserFieldItems", t => t.UserFieldItemId)
                .Index(t => t.UserFieldId)
                .Index(t => t.UserId)
                .Index(t => t.UserFieldItemId);
            
            CreateTable(
                "dbo.UserFields",
                c => new
                {
                    Id = c.Int(nullable: false, identity: true),
                    FieldType = c.Int(nullable: false),
                    CustomFieldType = c.Int(),
                    Index = c.Int(nullable: false),
                    CustomFieldTitle = c.String(maxLength: 256),
                    Required = c.Boolean(nullable: false),
                    Show = c.Boolean(nullable: false),
                    IsUnique = c.Boolean(nullable: false),
                    ShowInRegistrationForm = c.Boolean(nullable: false),
                    ShowInPublicRegistrationForm = c.Boolean(nullable: false),
                    Join = c.String(),
                    DefaultValue = c.String(maxLength: 256),
                    PleaseSelect = c.Boolean(nullable: false),
                    MinYear = c.Int(),
                    MaxYear = c.Int(),
                })
                .PrimaryKey(t => t.Id);

            CreateTable(
                "dbo.UserFieldItems",
                c => new
                {
                    Id = c.Int(nullable: false, identity: true),
                    Value = c.String(nullable: false, maxLength: 255),
                    Index = c.Int(nullable: false),
                    UserFieldId = c.Int(nullable: false),
                })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.UserFields", t => t.UserFieldId, cascadeDelete: true)
                .Index(t => t.UserFieldId);

            Sql("INSERT INTO dbo.UserFields (FieldType, [Index], Required, Show, IsUnique, PleaseSelect, ShowInRegistrationForm, ShowInPublicRegistrationForm) VALUES ( " + ((int)UserFieldTypeEnum.FirstName).ToString() + ", 1, 0, 1, 0, 0, 1, 1)");
            Sql("INSERT INTO dbo.UserFields (FieldType, [Index], Required, Show, IsUnique, PleaseSelect, ShowInRegistrationForm, ShowInPublicRegistrationForm) VALUES ( " + ((int)UserFieldTypeEnum.LastName).ToString() + ", 2, 0, 1, 0, 0, 1, 1)");
            Sql("INSERT INTO dbo.UserFields (FieldType, [Index], Required, Show, IsUnique, PleaseSelect, ShowInRegistrationForm, ShowInPublicRegistrationForm) VALUES ( " + ((int)UserFieldTypeEnum.Phone).ToString() + ", 3, 0, 1, 0, 0, 1, 0)");
            Sql("INSERT INTO dbo.UserFields (FieldType, [Index], Required, Show, IsUnique, PleaseSelect, ShowInRegistrationForm, ShowInPublicRegistrationForm) VALUES ( " + "14" + ", 4, 0, 1, 0, 0, 1, 0)");
            Sql("INSERT INTO dbo.UserFields (FieldType, [Index], Required, Show, IsUnique, PleaseSelect, ShowInRegistrationForm, ShowInPublicRegistrationForm) VALUES ( " + ((int)UserFieldTypeEnum.Department).ToString() + ", 5, 0, 1, 0, 0, 1, 0)");
            Sql("INSERT INTO dbo.UserFields (FieldType, [Index], Required, Show, IsUnique, PleaseSelect, ShowInRegistrationForm, ShowInPublicRegistrationForm) VALUES ( " + "16" + ", 6, 1, 1, 0, 0, 1, 1)");
            Sql("INSERT INTO dbo.UserFields (FieldType, [Index], Required, Show, IsUnique, PleaseSelect, ShowInRegistrationForm, ShowInPublicRegistrationForm) VALUES ( " + ((int)UserFieldTypeEnum.Position).ToString() + ", 7, 0, 1, 0, 0, 1, 0)");
            Sql("INSERT INTO dbo.UserFields (FieldType, [Index], Required, Show, IsUnique, PleaseSelect, ShowInRegistrationForm, ShowInPublicRegistrationForm) VALUES ( " + ((int)UserFieldTypeEnum.Address).ToString() + ", 8, 0, 1, 0, 0, 1, 0)");
            Sql("INSERT INTO dbo.UserFields (FieldType, [Index], Required, Show, IsUnique, PleaseSelect, ShowInRegistrationForm, ShowInPublicRegistrationForm) VALUES ( " + "19" + ", 9, 0, 1, 0, 0, 1, 0)");
            Sql("INSERT INTO dbo.UserFields (FieldType, [Index], Required, Show, IsUnique, PleaseSelect, ShowInRegistrationForm, ShowInPublicRegistrationForm) VALUES ( " + ((int)UserFieldTypeEnum.Language).ToString() + ", 10, 1, 1, 0, 0, 1, 1)");
            Sql("INSERT INTO dbo.UserFields (FieldType, [Index], Required, Show, IsUnique, PleaseSelect, ShowInRegistrationForm, ShowInPublicRegistrationForm) VALUES ( " + ((int)UserFieldTypeEnum.TimeZone).ToString() + ", 11, 0, 1, 0, 0, 1, 0)");
        }

        private void UserFields_Down()
        {
            DropForeignKey("dbo.UserFieldData", "UserFieldItemId", "dbo.UserFieldItems");
            DropForeignKey("dbo.UserFieldData", "UserFieldId", "dbo.UserFields");
            DropForeignKey("dbo.UserFieldItems", "UserFieldId", "dbo.UserFields");
            DropForeignKey("dbo.UserFieldData", "UserId", "dbo.AspNetUsers");
            DropIndex("dbo.UserFieldItems", new[] { "UserFieldId" });
            DropIndex("dbo.UserFieldData", new[] { "UserFieldItemId" });
            DropIndex("dbo.UserFieldData", new[] { "UserId" });
            DropIndex("dbo.UserFieldData", new[] { "UserFieldId" });
            DropTable("dbo.UserFieldItems");
            DropTable("dbo.UserFields");
            DropTable("dbo.UserFieldData");
        }


        private void UserApprovalFields_Up()
        {
            Sql("DELETE FROM dbo.UserAwaitingForApproval");
            AddColumn("dbo.UserAwaitingForApproval", "Fields", c => c.String());
        }

        private void UserApprovalFields_Down()
        {
            DropColumn("dbo.UserAwaitingForApproval", "Fields");
        }
    }
}
