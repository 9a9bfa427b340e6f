using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using System;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    /// <summary>
    /// Thin wrapper over DbSet&lt;T&gt;. The context is fetched again on every access, but
    /// DbContextManager returns the same one within a request or thread, so nothing here writes to
    /// the database until SaveChanges.
    /// </summary>
    public class GenericRepository<T> : IGenericRepository<T> where T : class
    {
        internal RequestorDBContext context
        {
            get
            {
                return DbContextManager.GetDbContext();
            }
        }

        internal DbSet<T> dbSet
        {
            get
            {
                return context.Set<T>();
            }
        }


        /// <summary>
        /// Get an entity by id, returns entity or null if does not exist.
        /// </summary>
        /// <param name="id">Entity primary key.</param>
        public T Get(object id) {
            // Find checks the tracked entities before querying, so it can return an unsaved entity
            // added in the same context.
            return dbSet.Find(id);
        }

        public void Reload(T entity)
        {
            context.Entry(entity).Reload();
        }
        /// <summary>
        /// Insert the entity.
        /// </summary>
        /// <param name="entity">Entity instance.</param>
        public void Insert(T entity) {
            dbSet.Add(entity);
        }

        /// <summary>
        /// Updates the entity identified by primary key.
        /// If the entity does not exist exception is thrown.
        /// </summary>
        /// <param name="entity"></param>
        public void Update(T entity) {
            
            // Attach then Modified marks every property as changed, so the whole row is written on
            // save, not only the edited columns.
            dbSet.Attach(entity);
            context.Entry(entity).State = EntityState.Modified;   
        }

        /// <summary>
        /// Delete the entity instance.
        /// </summary>
        /// <param name="entity">Entity instance.</param>
        public void Delete(T entity) {
            // Remove only accepts tracked entities, so a detached one is attached first.
            if (context.Entry(entity).State == EntityState.Detached)
            {
                dbSet.Attach(entity);
            }
            dbSet.Remove(entity);
        }

        /// <summary>
        /// Delete the entity with the given primary key.
        /// If does not exist exception is thrown.
        /// </summary>
        public void Delete(object id) {
            var entity = dbSet.Find(id);
            // If the id does not exist, Find returns null and Delete(null) throws; DeleteQuiet
            // skips that case instead.
            Delete(entity);
        }

        public void DeleteQuiet(object id)
        {
            var entity = dbSet.Find(id);
            if (entity != null)
            {
                Delete(entity);
            }
        }

        public void DeleteAll()
        {
            // RemoveRange loads every row and tracks each one before deleting, so the cost grows
            // with the table size.
            IQueryable<T> toDelete = dbSet.Select(a => a);
            dbSet.RemoveRange(toDelete);
        }

        /// <summary>
        /// Get all entities of this type
        /// </summary>
        /// <returns>List of all entities</returns>
        public List<T> GetAll()
        {
            return dbSet.ToList();
        }

        /// <summary>
        /// Gets a list of entities matching optional filter criteria, with optional sorting.
        /// </summary>
        /// <param name="filter">Expression to filter rows.</param>
        /// <param name="orderBy">Function to order resultset.</param>
        public IEnumerable<T> Select(
            Expression<Func<T, bool>> filter = null,
            Func<IQueryable<T>, IOrderedQueryable<T>> orderBy = null,
            string includeProperties = "")
        {
            IQueryable<T> query = dbSet;

            if (filter != null)
            {
                query = query.Where(filter);
            }

            // includeProperties is a comma-separated list of navigation paths, for example
            // "Service,Messages"; empty entries are skipped, so the default "" adds no Include.
            foreach (var includeProperty in includeProperties.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                query = query.Include(includeProperty);
            }

            if (orderBy != null)
            {
                return orderBy(query).ToList();
            }
            else
            {
                return query.ToList();
            }
        }
        /// <summary>
        /// Gets a single entity matching filter criteria and throws an exception 
        /// if there are more than one matching item.
        /// </summary>
        /// <param name="whereCondition">Expression to filter.</param>
        public T Get(Expression<Func<T, bool>> whereCondition)
        {
            // Throws when more than one row matches; returns null when none does.
            return dbSet.SingleOrDefault(whereCondition);
        }

        public IQueryable<T> Query()
        {
            return dbSet;
        }
    }
}
