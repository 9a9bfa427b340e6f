/*
 * Adds an operator-focus flag to SLAs and three user-key columns to ticket messages, then fills
 * those keys for existing system messages. The fill matches the full names stored in CodeBook1-3
 * against solver and submitter names already stored on tickets. The three AddColumn calls must run
 * before the Sql step, because the update statements write into the new columns.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class SlaFocusedOnOperator : DbMigration
    {
        public override void Up()
        {
            // The column is non-nullable, so existing SLA rows need a value when it is added.
            AddColumn("dbo.Slas", "FocusedOnOperator", c => c.Boolean(nullable: false));

			//pozor, v DB se zmenil typ odkazu na uživatele -> na uživatele se v Messages odkazuj pomocí UserProviderKey1-3
            AddColumn("dbo.TicketMessages", "UserProviderKey1", c => c.String(maxLength: 184));
            AddColumn("dbo.TicketMessages", "UserProviderKey2", c => c.String(maxLength: 184));
            AddColumn("dbo.TicketMessages", "UserProviderKey3", c => c.String(maxLength: 184));

			// The temp table pairs full names with provider keys. Solver rows skip null keys, but
			// submitter rows are not filtered. UNION removes duplicate name/key pairs. If one name
			// has several keys, TOP 1 without ORDER BY picks any one of them. Each UPDATE fills
			// only a null key column, and only where the CodeBook name is found in the table. For
			// example, CodeBook2 "X" mapped to key K sets UserProviderKey2 to K, and unmatched
			// names stay null. Each key column has its own Resource filter: key1 also takes every
			// Resource above 200.
			Sql(@"
                SELECT FullName, UserProviderKey
                INTO #TempTable
                FROM
                (
	                SELECT SolverFullName AS FullName, SolverKey AS UserProviderKey
	                FROM Tickets
	                WHERE SolverKey IS NOT NULL
	                UNION
	                SELECT SubmitterFullName AS FullName, SubmitterKey AS UserProviderKey
	                FROM Tickets
                ) AS Users

                UPDATE [dbo].[TicketMessages]
                SET UserProviderKey1 = (SELECT TOP 1 UserProviderKey FROM #TempTable WHERE FullName = CodeBook1)
                WHERE 
	                Discriminator = 'TicketSysMessage' AND 
	                ([Resource] IN (1,2,3,4,5,8,9,10,11,12,13,14,15,16,17,18,20,21,23,24,25,26,27) OR [Resource] > 200) AND -- >200 jsou vsechny akce WF, tu dela uzivatel vzdy
	                CodeBook1 IS NOT NULL AND UserProviderKey1 IS NULL AND 
	                CodeBook1 IN (SELECT FullName FROM #TempTable)


                UPDATE [dbo].[TicketMessages]
                SET UserProviderKey2 = (SELECT TOP 1 UserProviderKey FROM #TempTable WHERE FullName = CodeBook2)
                WHERE 
	                Discriminator = 'TicketSysMessage' AND 
	                [Resource] IN (5,12,14,21,201,216,301,401,501) AND
	                CodeBook2 IS NOT NULL AND UserProviderKey2 IS NULL AND 
	                CodeBook2 IN (SELECT FullName FROM #TempTable)

                UPDATE [dbo].[TicketMessages]
                SET UserProviderKey3 = (SELECT TOP 1 UserProviderKey FROM #TempTable WHERE FullName = CodeBook3)
                WHERE 
	                Discriminator = 'TicketSysMessage' AND 
	                [Resource] IN (5,12,14) AND
	                CodeBook3 IS NOT NULL AND UserProviderKey3 IS NULL AND 
	                CodeBook3 IN (SELECT FullName FROM #TempTable)

                DROP TABLE #TempTable
            ");

        }
        
        /// <summary>
        /// Columns are dropped in the reverse order of Up, and the backfilled keys are lost with
        /// them.
        /// </summary>
        public override void Down()
        {
            DropColumn("dbo.TicketMessages", "UserProviderKey3");
            DropColumn("dbo.TicketMessages", "UserProviderKey2");
            DropColumn("dbo.TicketMessages", "UserProviderKey1");
            DropColumn("dbo.Slas", "FocusedOnOperator");
        }
    }
}
