// SQL Server's replacement here: the prepared command of one command tree. Its commands read the
// results as the CLR types EF expects of each column (see TypedDataReader).
using System;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using Npgsql;

namespace EntityFramework.Npgsql
{
    internal sealed class NpgsqlCommandDefinition : DbCommandDefinition
    {
        private readonly NpgsqlCommand prototype;
        private readonly Type[] resultTypes;

        internal NpgsqlCommandDefinition(NpgsqlCommand prototype, Type[] resultTypes)
        {
            this.prototype = prototype;
            this.resultTypes = resultTypes;
        }

        public override DbCommand CreateCommand()
        {
            var command = prototype.Clone();
            return new TypedCommand(command, resultTypes);
        }
    }
}
