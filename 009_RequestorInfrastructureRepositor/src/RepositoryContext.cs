using System.Data.Entity.Infrastructure;
namespace Requestor.Infrastructure.Repository.EF
{
    /// <summary>
    /// Saves through the same shared context that the repositories use, so one call writes every
    /// pending change made in the request or thread.
    /// </summary>
    public class RepositoryContext : Domain.Repository.IRepositoryContext
    {
        private System.Data.Entity.DbContext ObjectContext
        {
            get { return DbContextManager.GetDbContext();  }
        }

        /// <summary>
        /// Save all entities to the database
        /// in a transaction.
        /// </summary>
        /// <returns>Number of entries affected.</returns>
        public int SaveChanges()
        {
            return ObjectContext.SaveChanges();
        }

        public void Save(object entity)
        {


            // The explicit transaction is rolled back when the save fails with a conflict.
            using (var tran = ObjectContext.Database.BeginTransaction())
            {

                try
                {
                    this.SaveChanges();
                    tran.Commit();
                }
                catch (System.Data.Entity.Core.OptimisticConcurrencyException)
                {
                    // A concurrency conflict is handled only for the given entity; entity must be
                    // tracked by this context or GetObjectStateEntry throws.
                    System.Data.Entity.Core.Objects.ObjectContext context = ((IObjectContextAdapter)DbContextManager.GetDbContext()).ObjectContext;
                                       
                    //Entity was updated or deleted, refresh its original values from database
                    if (context.ObjectStateManager.GetObjectStateEntry(entity).State == System.Data.Entity.EntityState.Deleted || context.ObjectStateManager.GetObjectStateEntry(entity).State == System.Data.Entity.EntityState.Modified )
                    {
                        // ClientWins reloads the original values from the database but keeps the
                        // in-memory changes on the entity.
                        context.Refresh(System.Data.Entity.Core.Objects.RefreshMode.ClientWins, entity);
                    }
                    //Entity was not created yet, detach it
                    else if (context.ObjectStateManager.GetObjectStateEntry(entity).State == System.Data.Entity.EntityState.Added)
                    {
                        context.Detach(entity);
                    }

                    // Pending changes were not written; report the conflict to the caller.
                    throw;
                }
                
            }
        }
    }
}
