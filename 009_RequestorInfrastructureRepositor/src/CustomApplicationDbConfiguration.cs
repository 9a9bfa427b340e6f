/*
 * Registers a custom migration SQL generator for the SQL Server provider, plus an execution
 * strategy that is picked anew each time one is requested, according to a flag held per logical
 * call.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Migrations.Sql;
using System.Data.Entity.SqlServer;
using System.Runtime.Remoting.Messaging;
using Requestor.Infrastructure.Repository.EF.Migrations;

namespace Requestor.Infrastructure.Repository.EF
{
	public class CustomApplicationDbConfiguration : DbConfiguration
	{
		public CustomApplicationDbConfiguration()
		{
			//Add custom general provider services.
			SetMigrationSqlGenerator(SqlProviderServices.ProviderInvariantName, () => new CustomSqlServerMigrationSqlGenerator());
			// With the flag off, SqlAzureExecutionStrategy retries transient failures up to 5
			// times with at most 2 seconds between tries; with it on, DefaultExecutionStrategy
			// makes no retries.
			SetExecutionStrategy(SqlProviderServices.ProviderInvariantName, () => SuspendExecutionStrategy ? (IDbExecutionStrategy) new DefaultExecutionStrategy() : new SqlAzureExecutionStrategy(5, TimeSpan.FromSeconds(2)));
		}
		public static bool SuspendExecutionStrategy
		{
			// The value lives in the logical call context, so it follows the current logical call,
			// and an unset value reads as false.
			get => (bool?)CallContext.LogicalGetData("SuspendExecutionStrategy") ?? false;
			set => CallContext.LogicalSetData("SuspendExecutionStrategy", value);
		}
	}
}
