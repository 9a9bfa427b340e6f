/*
 * Adds two name columns to Tickets and fills them from the existing full names with the first word
 * moved to the end. Down only drops the columns, so the derived values are lost on rollback.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations {
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TicketsLastNameFirst : DbMigration {
        public override void Up() {
            AddColumn("dbo.Tickets", "SubmitterFullNameLastNameFirst", c => c.String(maxLength: 256));
            AddColumn("dbo.Tickets", "SolverFullNameLastNameFirst", c => c.String(maxLength: 256));
            // Updates every row, since there is no WHERE clause. For 'John Smith' the first space
            // is at 5, giving ' Smith' + ' ' + 'John ', which trims to 'Smith John'. A name with
            // no space, such as 'Cher', stays 'Cher'.
            Sql( @"
                UPDATE [Tickets] 
                SET [SolverFullNameLastNameFirst] = 
	                  LTRIM(RTRIM((CASE WHEN 0 = CHARINDEX(' ', [SolverFullName]) 
		                THEN ''
		                ELSE SUBSTRING([SolverFullName],CHARINDEX(' ', [SolverFullName]), LEN([SolverFullName]) ) END) + ' ' + 
	                  (CASE WHEN 0 = CHARINDEX(' ', [SolverFullName]) 
		                THEN  [SolverFullName] 
		                ELSE SUBSTRING([SolverFullName], 1, CHARINDEX(' ', [SolverFullName])) END))),

	                [SubmitterFullNameLastNameFirst] = 
	                  LTRIM(RTRIM((CASE WHEN 0 = CHARINDEX(' ', [SubmitterFullName]) 
		                THEN ''
		                ELSE SUBSTRING([SubmitterFullName],CHARINDEX(' ', [SubmitterFullName]), LEN([SubmitterFullName]) ) END) + ' ' + 
	                  (CASE WHEN 0 = CHARINDEX(' ', [SubmitterFullName]) 
		                THEN  [SubmitterFullName] 
		                ELSE SUBSTRING([SubmitterFullName], 1, CHARINDEX(' ', [SubmitterFullName])) END)))
            ");
        }
        
        public override void Down() {
            DropColumn("dbo.Tickets", "SolverFullNameLastNameFirst");
            DropColumn("dbo.Tickets", "SubmitterFullNameLastNameFirst");
        }
    }
}
