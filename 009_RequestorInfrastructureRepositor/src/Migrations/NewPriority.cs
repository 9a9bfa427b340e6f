namespace Requestor.Infrastructure.Repository.EF.Migrations {
	using System;
	using System.CodeDom.Compiler;
	using System.Data.Entity.Migrations;
	using System.Data.Entity.Migrations.Infrastructure;

	[GeneratedCode("EntityFramework.Migrations", "6.1.2-31219")]
	public sealed class NewPriority : DbMigration, IMigrationMetadata {
		readonly global::System.Resources.ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(NewPriority));

		/// <inheritdoc />
		public override void Up() {
			NewPriority_Up();
			SlaAndPriority_Up();
			ViewsAndPriority_Up();
			Reports_Automations_Up();
			InsertDefaultPriorityAndConvertOldTicketPriorities();
		}

		void InsertDefaultPriorityAndConvertOldTicketPriorities() {
			Sql(@"
                INSERT INTO [Priorities]
                ([Name],[Description],[Disabled],[OperatorsOnly],[Index],[PriorityType])
                VALUES ('Priorita',N'Standardní priorita',0,0,0,1)

                DECLARE @priorityId int
                SET @priorityId = SCOPE_IDENTITY()

                --INSERT INTO [PriorityConditions]
                --([PriorityId],[IsAND],[Index],[ConditionField],[ConditionOperator],[IntValue],[StringValue],[DateTimeValue],[SpecialValue])
                --VALUES (@priorityId,0,0,1,1,2,NULL,NULL,NULL)

                DECLARE @pv0 int
                DECLARE @pv1 int
                DECLARE @pv2 int
                DECLARE @pv3 int
                DECLARE @pv4 int

                INSERT INTO [PriorityValues] ([PriorityId],[Name],[Description],[Index],[Color]) VALUES (@priorityId,N'Velmi nízká',NULL,0,'#009900')
                SET @pv0 = SCOPE_IDENTITY()

                INSERT INTO [PriorityValues] ([PriorityId],[Name],[Description],[Index],[Color]) VALUES (@priorityId,N'Nízká',NULL,1,'#ccff34')
                SET @pv1 = SCOPE_IDENTITY()

                INSERT INTO [PriorityValues] ([PriorityId],[Name],[Description],[Index],[Color]) VALUES (@priorityId,N'Střední',NULL,2,'#ffff67')
                SET @pv2 = SCOPE_IDENTITY()

                INSERT INTO [PriorityValues] ([PriorityId],[Name],[Description],[Index],[Color]) VALUES (@priorityId,N'Vysoká',NULL,3,'#ff7757')
                SET @pv3 = SCOPE_IDENTITY()

                INSERT INTO [PriorityValues] ([PriorityId],[Name],[Description],[Index],[Color]) VALUES (@priorityId,N'Kritická',NULL,4,'#fe0000')
                SET @pv4 = SCOPE_IDENTITY()

                DECLARE @pu0 int
                DECLARE @pu1 int
                DECLARE @pu2 int

                INSERT INTO [PriorityUrgencies] ([PriorityId],[Name],[Description],[Index]) VALUES (@priorityId, N'Nízká', NULL, 0)
                SET @pu0 = SCOPE_IDENTITY()

                INSERT INTO [PriorityUrgencies] ([PriorityId],[Name],[Description],[Index]) VALUES (@priorityId, N'Střední', NULL, 1)
                SET @pu1 = SCOPE_IDENTITY()

                INSERT INTO [PriorityUrgencies] ([PriorityId],[Name],[Description],[Index]) VALUES (@priorityId, N'Vysoká', NULL, 2)
                SET @pu2 = SCOPE_IDENTITY()

                DECLARE @pi0 int
                DECLARE @pi1 int
                DECLARE @pi2 int

                INSERT INTO [PriorityImpacts] ([PriorityId],[Name],[Description],[Index]) VALUES (@priorityId, N'Nízký', NULL, 0)
                SET @pi0 = SCOPE_IDENTITY()

                INSERT INTO [PriorityImpacts] ([PriorityId],[Name],[Description],[Index]) VALUES (@priorityId, N'Střední', NULL, 1)
                SET @pi1 = SCOPE_IDENTITY()

                INSERT INTO [PriorityImpacts] ([PriorityId],[Name],[Description],[Index]) VALUES (@priorityId, N'Vysoký', NULL, 2)
                SET @pi2 = SCOPE_IDENTITY()

                INSERT INTO [PriorityMatrixRecords] ([PriorityUrgencyId],[PriorityImpactId],[PriorityValueId],[PriorityId]) VALUES 
                (@pu0,@pi0,@pv0,@priorityId),
                (@pu1,@pi0,@pv1,@priorityId),
                (@pu2,@pi0,@pv2,@priorityId),
                (@pu0,@pi1,@pv1,@priorityId),
                (@pu1,@pi1,@pv2,@priorityId),
                (@pu2,@pi1,@pv3,@priorityId),
                (@pu0,@pi2,@pv2,@priorityId),
                (@pu1,@pi2,@pv3,@priorityId),
                (@pu2,@pi2,@pv4,@priorityId)


                -- prevod stare priority v tiketech
                INSERT [TicketPriorities] (TicketId, PriorityId, PriorityValueId, PriorityUrgencyId, PriorityImpactId) SELECT Id, @priorityId, NULL, @pu2, @pi2 FROM [Tickets] WHERE [Urgency] = 1 AND [Impact] = 1
                INSERT [TicketPriorities] (TicketId, PriorityId, PriorityValueId, PriorityUrgencyId, PriorityImpactId) SELECT Id, @priorityId, NULL, @pu2, @pi1 FROM [Tickets] WHERE [Urgency] = 1 AND [Impact] = 2
                INSERT [TicketPriorities] (TicketId, PriorityId, PriorityValueId, PriorityUrgencyId, PriorityImpactId) SELECT Id, @priorityId, NULL, @pu2, @pi0 FROM [Tickets] WHERE [Urgency] = 1 AND [Impact] = 3
                INSERT [TicketPriorities] (TicketId, PriorityId, PriorityValueId, PriorityUrgencyId, PriorityImpactId) SELECT Id, @priorityId, NULL, @pu1, @pi2 FROM [Tickets] WHERE [Urgency] = 2 AND [Impact] = 1
                INSERT [TicketPriorities] (TicketId, PriorityId, PriorityValueId, PriorityUrgencyId, PriorityImpactId) SELECT Id, @priorityId, NULL, @pu1, @pi1 FROM [Tickets] WHERE [Urgency] = 2 AND [Impact] = 2
                INSERT [TicketPriorities] (TicketId, PriorityId, PriorityValueId, PriorityUrgencyId, PriorityImpactId) SELECT Id, @priorityId, NULL, @pu1, @pi0 FROM [Tickets] WHERE [Urgency] = 2 AND [Impact] = 3
                INSERT [TicketPriorities] (TicketId, PriorityId, PriorityValueId, PriorityUrgencyId, PriorityImpactId) SELECT Id, @priorityId, NULL, @pu0, @pi2 FROM [Tickets] WHERE [Urgency] = 3 AND [Impact] = 1
                INSERT [TicketPriorities] (TicketId, PriorityId, PriorityValueId, PriorityUrgencyId, PriorityImpactId) SELECT Id, @priorityId, NULL, @pu0, @pi1 FROM [Tickets] WHERE [Urgency] = 3 AND [Impact] = 2
                INSERT [TicketPriorities] (TicketId, PriorityId, PriorityValueId, PriorityUrgencyId, PriorityImpactId) SELECT Id, @priorityId, NULL, @pu0, @pi0 FROM [Tickets] WHERE [Urgency] = 3 AND [Impact] = 3

                -- stary custom column priority prevedu na novy
                UPDATE [CustomColumns] SET [ColumnFieldType] = 400, [PriorityId] = @priorityId
                WHERE [ColumnFieldType] = 11

                -- prevod starych priorit v SLA
                UPDATE [SlaGoalConditions]
                SET ConditionField = 103, PriorityId = @priorityId, IntValue = @pv4 --critical
                WHERE ConditionField = 4 AND IntValue = 1

                UPDATE [SlaGoalConditions]
                SET ConditionField = 103, PriorityId = @priorityId, IntValue = @pv3 --very high
                WHERE ConditionField = 4 AND IntValue = 2

                UPDATE [SlaGoalConditions]
                SET ConditionField = 103, PriorityId = @priorityId, IntValue = @pv2 --normal
                WHERE ConditionField = 4 AND IntValue = 3

                UPDATE [SlaGoalConditions]
                SET ConditionField = 103, PriorityId = @priorityId, IntValue = @pv1 --low
                WHERE ConditionField = 4 AND IntValue = 4

                UPDATE [SlaGoalConditions]
                SET ConditionField = 103, PriorityId = @priorityId, IntValue = @pv0 --very low
                WHERE ConditionField = 4 AND IntValue = 5

                UPDATE [SlaGoalConditions]
                SET ConditionOperator = 6
                WHERE ConditionField = 103 AND ConditionOperator = 3 -- >

                UPDATE [SlaGoalConditions]
                SET ConditionOperator = 5
                WHERE ConditionField = 103 AND ConditionOperator = 4 -- <

                UPDATE [SlaGoalConditions]
                SET PriorityId = @priorityId
                WHERE ConditionField = 103 AND PriorityId IS NULL

                -- prevod starych priorit ve Views
                UPDATE [ViewRules]
                SET RuleField = 103, PriorityId = @priorityId, RuleValueInt = @pv4 --critical
                WHERE RuleField = 4 AND RuleValueInt = 1

                UPDATE [ViewRules]
                SET RuleField = 103, PriorityId = @priorityId, RuleValueInt = @pv3 --very high
                WHERE RuleField = 4 AND RuleValueInt = 2

                UPDATE [ViewRules]
                SET RuleField = 103, PriorityId = @priorityId, RuleValueInt = @pv2 --normal
                WHERE RuleField = 4 AND RuleValueInt = 3

                UPDATE [ViewRules]
                SET RuleField = 103, PriorityId = @priorityId, RuleValueInt = @pv1 --low
                WHERE RuleField = 4 AND RuleValueInt = 4

                UPDATE [ViewRules]
                SET RuleField = 103, PriorityId = @priorityId, RuleValueInt = @pv0 --very low
                WHERE RuleField = 4 AND RuleValueInt = 5

                UPDATE [ViewRules]
                SET RuleOperator = 6
                WHERE RuleField = 103 AND RuleOperator = 3 -- >

                UPDATE [ViewRules]
                SET RuleOperator = 5
                WHERE RuleField = 103 AND RuleOperator = 4 -- <

                UPDATE [ViewRules]
                SET PriorityId = @priorityId
                WHERE RuleField = 103 AND PriorityId IS NULL

                -- prevod starych priorit v Reportech
                UPDATE [ReportConditions]
                SET Field = 103, PriorityId = @priorityId, ValueInt = @pv4 --critical
                WHERE Field = 4 AND ValueInt = 1

                UPDATE [ReportConditions]
                SET Field = 103, PriorityId = @priorityId, ValueInt = @pv3 --very high
                WHERE Field = 4 AND ValueInt = 2

                UPDATE [ReportConditions]
                SET Field = 103, PriorityId = @priorityId, ValueInt = @pv2 --normal
                WHERE Field = 4 AND ValueInt = 3

                UPDATE [ReportConditions]
                SET Field = 103, PriorityId = @priorityId, ValueInt = @pv1 --low
                WHERE Field = 4 AND ValueInt = 4

                UPDATE [ReportConditions]
                SET Field = 103, PriorityId = @priorityId, ValueInt = @pv0 --very low
                WHERE Field = 4 AND ValueInt = 5

                UPDATE [ReportConditions]
                SET Operator = 6
                WHERE Field = 103 AND Operator = 3 -- >

                UPDATE [ReportConditions]
                SET Operator = 5
                WHERE Field = 103 AND Operator = 4 -- <

                UPDATE [ReportConditions]
                SET PriorityId = @priorityId
                WHERE Field = 103 AND PriorityId IS NULL

                -- stary report column priority prevedu na novy
                UPDATE [ReportColumns] SET [ColumnFieldType] = 400, [PriorityId] = @priorityId
                WHERE [ColumnFieldType] = 11


                -- prevod starych priorit v Automatizacich
                UPDATE [AutomationConditions]
                SET AutomationField = 103, PriorityId = @priorityId, IntValue = @pv4 --critical
                WHERE AutomationField = 4 AND IntValue = 1

                UPDATE [AutomationConditions]
                SET AutomationField = 103, PriorityId = @priorityId, IntValue = @pv3 --very high
                WHERE AutomationField = 4 AND IntValue = 2

                UPDATE [AutomationConditions]
                SET AutomationField = 103, PriorityId = @priorityId, IntValue = @pv2 --normal
                WHERE AutomationField = 4 AND IntValue = 3

                UPDATE [AutomationConditions]
                SET AutomationField = 103, PriorityId = @priorityId, IntValue = @pv1 --low
                WHERE AutomationField = 4 AND IntValue = 4

                UPDATE [AutomationConditions]
                SET AutomationField = 103, PriorityId = @priorityId, IntValue = @pv0 --very low
                WHERE AutomationField = 4 AND IntValue = 5

                UPDATE [AutomationConditions]
                SET AutomationOperator = 6
                WHERE AutomationField = 103 AND AutomationOperator = 3 -- >

                UPDATE [AutomationConditions]
                SET AutomationOperator = 5
                WHERE AutomationField = 103 AND AutomationOperator = 4 -- <

                UPDATE [AutomationConditions]
                SET PriorityId = @priorityId
                WHERE AutomationField = 103 AND PriorityId IS NULL

            ");
		}

		void NewPriority_Up() {
			CreateTable(
				"dbo.TicketPriorities",
				c => new {
					TicketId = c.Int(nullable: false),
					PriorityId = c.Int(nullable: false),
					PriorityValueId = c.Int(),
					PriorityUrgencyId = c.Int(),
					PriorityImpactId = c.Int(),
				})
				.PrimaryKey(t => new { t.TicketId, t.PriorityId })
				.ForeignKey("dbo.Priorities", t => t.PriorityId, true)
				.ForeignKey("dbo.PriorityImpacts", t => t.PriorityImpactId)
				.ForeignKey("dbo.PriorityUrgencies", t => t.PriorityUrgencyId)
				.ForeignKey("dbo.PriorityValues", t => t.PriorityValueId)
				.ForeignKey("dbo.Tickets", t => t.TicketId, true)
				.Index(t => t.TicketId)
				.Index(t => t.PriorityId)
				.Index(t => t.PriorityValueId)
				.Index(t => t.PriorityUrgencyId)
				.Index(t => t.PriorityImpactId);
			
			CreateTable(
				"dbo.Priorities",
				c => new {
					Id = c.Int(nullable: false, identity: true),
					Name = c.String(maxLength: 256),
					Description = c.String(),
					Disabled = c.Boolean(nullable: false),
					OperatorsOnly = c.Boolean(nullable: false),
					Index = c.Int(nullable: false),
					PriorityType = c.Int(nullable: false),
				})
				.PrimaryKey(t => t.Id);
			
			CreateTable(
				"dbo.PriorityConditions",
				c => new {
					PriorityId = c.Int(nullable: false),
					IsAND = c.Boolean(nullable: false),
					Index = c.Int(nullable: false),
					ConditionField = c.Int(nullable: false),
					ConditionOperator = c.Int(nullable: false),
					IntValue = c.Int(),
					StringValue = c.String(),
					DateTimeValue = c.DateTime(),
					SpecialValue = c.Int(),
				})
				.PrimaryKey(t => new { t.PriorityId, t.IsAND, t.Index })
				.ForeignKey("dbo.Priorities", t => t.PriorityId, true)
				.Index(t => t.PriorityId);
			
			CreateTable(
				"dbo.PriorityImpacts",
				c => new {
					Id = c.Int(nullable: false, identity: true),
					PriorityId = c.Int(nullable: false),
					Name = c.String(nullable: false, maxLength: 256),
					Description = c.String(),
					Index = c.Int(nullable: false),
				})
				.PrimaryKey(t => t.Id)
				.ForeignKey("dbo.Priorities", t => t.PriorityId, true)
				.Index(t => t.PriorityId);
			
			CreateTable(
				"dbo.PriorityMatrixRecords",
				c => new {
					PriorityUrgencyId = c.Int(nullable: false),
					PriorityImpactId = c.Int(nullable: false),
					PriorityValueId = c.Int(),
					PriorityId = c.Int(nullable: false),
				})
				.PrimaryKey(t => new { t.PriorityUrgencyId, t.PriorityImpactId })
				.ForeignKey("dbo.Priorities", t => t.PriorityId, true)
				.ForeignKey("dbo.PriorityUrgencies", t => t.PriorityUrgencyId)
				.ForeignKey("dbo.PriorityImpacts", t => t.PriorityImpactId)
				.ForeignKey("dbo.PriorityValues", t => t.PriorityValueId)
				.Index(t => t.PriorityUrgencyId)
				.Index(t => t.PriorityImpactId)
				.Index(t => t.PriorityValueId)
				.Index(t => t.PriorityId);
			
			CreateTable(
				"dbo.PriorityUrgencies",
				c => new {
					Id = c.Int(nullable: false, identity: true),
					PriorityId = c.Int(nullable: false),
					Name = c.String(nullable: false, maxLength: 256),
					Description = c.String(),
					Index = c.Int(nullable: false),
				})
				.PrimaryKey(t => t.Id)
				.ForeignKey("dbo.Priorities", t => t.PriorityId, true)
				.Index(t => t.PriorityId);
			
			CreateTable(
				"dbo.PriorityValues",
				c => new {
					Id = c.Int(nullable: false, identity: true),
					PriorityId = c.Int(nullable: false),
					Name = c.String(nullable: false, maxLength: 256),
					Description = c.String(),
					Index = c.Int(nullable: false),
					Color = c.String(nullable: false, maxLength: 32),
				})
				.PrimaryKey(t => t.Id)
				.ForeignKey("dbo.Priorities", t => t.PriorityId, true)
				.Index(t => t.PriorityId);
			
			AddColumn("dbo.CustomColumns", "PriorityId", c => c.Int());
			CreateIndex("dbo.CustomColumns", "PriorityId");
			AddForeignKey("dbo.CustomColumns", "PriorityId", "dbo.Priorities", "Id");
		}
		
		void NewPriority_Down() {
			DropForeignKey("dbo.CustomColumns", "PriorityId", "dbo.Priorities");
			DropForeignKey("dbo.TicketPriorities", "TicketId", "dbo.Tickets");
			DropForeignKey("dbo.TicketPriorities", "PriorityValueId", "dbo.PriorityValues");
			DropForeignKey("dbo.TicketPriorities", "PriorityUrgencyId", "dbo.PriorityUrgencies");
			DropForeignKey("dbo.TicketPriorities", "PriorityImpactId", "dbo.PriorityImpacts");
			DropForeignKey("dbo.TicketPriorities", "PriorityId", "dbo.Priorities");
			DropForeignKey("dbo.PriorityMatrixRecords", "PriorityValueId", "dbo.PriorityValues");
			DropForeignKey("dbo.PriorityValues", "PriorityId", "dbo.Priorities");
			DropForeignKey("dbo.PriorityMatrixRecords", "PriorityUrgencyId", "dbo.PriorityUrgencies");
			DropForeignKey("dbo.PriorityUrgencies", "PriorityId", "dbo.Priorities");
			DropForeignKey("dbo.PriorityMatrixRecords", "PriorityImpactId", "dbo.PriorityImpacts");
			DropForeignKey("dbo.PriorityMatrixRecords", "PriorityId", "dbo.Priorities");
			DropForeignKey("dbo.PriorityImpacts", "PriorityId", "dbo.Priorities");
			DropForeignKey("dbo.PriorityConditions", "PriorityId", "dbo.Priorities");
			DropIndex("dbo.CustomColumns", new[] { "PriorityId" });
			DropIndex("dbo.PriorityValues", new[] { "PriorityId" });
			DropIndex("dbo.PriorityUrgencies", new[] { "PriorityId" });
			DropIndex("dbo.PriorityMatrixRecords", new[] { "PriorityId" });
			DropIndex("dbo.PriorityMatrixRecords", new[] { "PriorityValueId" });
			DropIndex("dbo.PriorityMatrixRecords", new[] { "PriorityImpactId" });
			DropIndex("dbo.PriorityMatrixRecords", new[] { "PriorityUrgencyId" });
			DropIndex("dbo.PriorityImpacts", new[] { "PriorityId" });
			DropIndex("dbo.PriorityConditions", new[] { "PriorityId" });
			DropIndex("dbo.TicketPriorities", new[] { "PriorityImpactId" });
			DropIndex("dbo.TicketPriorities", new[] { "PriorityUrgencyId" });
			DropIndex("dbo.TicketPriorities", new[] { "PriorityValueId" });
			DropIndex("dbo.TicketPriorities", new[] { "PriorityId" });
			DropIndex("dbo.TicketPriorities", new[] { "TicketId" });
			DropColumn("dbo.CustomColumns", "PriorityId");
			DropTable("dbo.PriorityValues");
			DropTable("dbo.PriorityUrgencies");
			DropTable("dbo.PriorityMatrixRecords");
			DropTable("dbo.PriorityImpacts");
			DropTable("dbo.PriorityConditions");
			DropTable("dbo.Priorities");
			DropTable("dbo.TicketPriorities");

			Sql("UPDATE [CustomColumns] SET [ColumnFieldType] = 11 WHERE [ColumnFieldType] = 400");
			Sql("UPDATE [ReportColumns] SET [ColumnFieldType] = 11 WHERE [ColumnFieldType] = 400");
		}

		void SlaAndPriority_Up() {
			AddColumn("dbo.SlaGoalConditions", "PriorityId", c => c.Int());
			CreateIndex("dbo.SlaGoalConditions", "PriorityId");
			AddForeignKey("dbo.SlaGoalConditions", "PriorityId", "dbo.Priorities", "Id");
		}

		void SlaAndPriority_Down() {
			DropForeignKey("dbo.SlaGoalConditions", "PriorityId", "dbo.Priorities");
			DropIndex("dbo.SlaGoalConditions", new[] { "PriorityId" });
			DropColumn("dbo.SlaGoalConditions", "PriorityId");
		}

		void ViewsAndPriority_Up() {
			AddColumn("dbo.ViewRules", "PriorityId", c => c.Int());
			CreateIndex("dbo.ViewRules", "PriorityId");
			AddForeignKey("dbo.ViewRules", "PriorityId", "dbo.Priorities", "Id");
		}

		void ViewsAndPriority_Down() {
			DropForeignKey("dbo.ViewRules", "PriorityId", "dbo.Priorities");
			DropIndex("dbo.ViewRules", new[] { "PriorityId" });
			DropColumn("dbo.ViewRules", "PriorityId");
		}

		void Reports_Automations_Up() {
			AddColumn("dbo.AutomationConditions", "PriorityId", c => c.Int());
			AddColumn("dbo.ReportColumns", "PriorityId", c => c.Int());
			AddColumn("dbo.ReportConditions", "PriorityId", c => c.Int());
			CreateIndex("dbo.ReportColumns", "PriorityId");
			CreateIndex("dbo.ReportConditions", "PriorityId");
			CreateIndex("dbo.AutomationConditions", "PriorityId");
			AddForeignKey("dbo.ReportColumns", "PriorityId", "dbo.Priorities", "Id");
			AddForeignKey("dbo.ReportConditions", "PriorityId", "dbo.Priorities", "Id");
			AddForeignKey("dbo.AutomationConditions", "PriorityId", "dbo.Priorities", "Id");
		}

		void Reports_Automations_Down() {
			DropForeignKey("dbo.AutomationConditions", "PriorityId", "dbo.Priorities");
			DropForeignKey("dbo.ReportConditions", "PriorityId", "dbo.Priorities");
			DropForeignKey("dbo.ReportColumns", "PriorityId", "dbo.Priorities");
			DropIndex("dbo.AutomationConditions", new[] { "PriorityId" });
			DropIndex("dbo.ReportConditions", new[] { "PriorityId" });
			DropIndex("dbo.ReportColumns", new[] { "PriorityId" });
			DropColumn("dbo.ReportConditions", "PriorityId");
			DropColumn("dbo.ReportColumns", "PriorityId");
			DropColumn("dbo.AutomationConditions", "PriorityId");
		}

		/// <inheritdoc />
		public override void Down() {
			RevertPriorityConditions("SlaGoalConditions", "ConditionField", "ConditionOperator", "IntValue");
			RevertPriorityConditions("ViewRules", "RuleField", "RuleOperator", "RuleValueInt");
			RevertPriorityConditions("ReportConditions", "Field", "Operator", "ValueInt");
			RevertPriorityConditions("AutomationConditions", "AutomationField", "AutomationOperator", "IntValue");
			Reports_Automations_Down();
			ViewsAndPriority_Down();
			SlaAndPriority_Down();
			NewPriority_Down();
		}

		void RevertPriorityConditions(string table, string field, string op, string value) {
			Sql(string.Format(@"
                UPDATE c
                SET c.[{1}] = 4,
                    c.[{2}] = CASE c.[{2}] WHEN 6 THEN 3 WHEN 5 THEN 4 ELSE c.[{2}] END,
                    c.[{3}] = 5 - v.[Index]
                FROM [{0}] c
                INNER JOIN [PriorityValues] v ON v.[Id] = c.[{3}] AND v.[PriorityId] = c.[PriorityId]
                WHERE c.[{1}] = 103 AND v.[Index] BETWEEN 0 AND 4
                AND v.[PriorityId] = (SELECT MIN([Id]) FROM [Priorities])
            ", table, field, op, value));
		}

		string IMigrationMetadata.Id {
			get { return "201503171543491_NewPriority"; }
		}
		
		string IMigrationMetadata.Source { get { return null; } }
		
		string IMigrationMetadata.Target {
			get { 
				return Resources.GetString("Target");
			}
		}
	}
}
