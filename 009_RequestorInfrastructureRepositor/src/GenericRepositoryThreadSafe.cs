/*
 * Gives CRUD access in which every method creates and disposes its own RequestorDBContext. Because
 * of this, no context is shared between calls or threads. Entities returned here are no longer
 * tracked, so later changes to them are saved only by passing them back to Update. There is no
 * required call order.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class GenericRepositoryThreadSafe<T> : IGenericRepositoryThreadSafe<T> where T : EntityBase
    {
        /// <summary>
        /// Find looks up the primary key and returns null when no row matches.
        /// </summary>
        public T Get(object id)
        {
            using (var context = new RequestorDBContext())
            {
                return context.Set<T>().Find(id);
            }
        }

        public void Insert(T entity)
        {
            using (var context = new RequestorDBContext())
            {
                context.Set<T>().Add(entity);
                context.SaveChanges();
            }
        }

        public void Update(T entity)
        {
            using (var context = new RequestorDBContext())
            {
                // Attach puts the detached entity into this new context. Setting Modified then
                // makes SaveChanges update every mapped column from the entity's current values.
                context.Set<T>().Attach(entity);
                context.Entry(entity).State = EntityState.Modified;
                context.SaveChanges();
            }
        }

        public void Delete(T entity)
        {
            using (var context = new RequestorDBContext())
            {
                // Remove works only on tracked entities, so an entity from another context must be
                // attached first.
                if (context.Entry(entity).State == EntityState.Detached)
                {
                    context.Set<T>().Attach(entity);
                }
                context.Set<T>().Remove(entity);
                context.SaveChanges();
            }
        }

        public void Delete(object id)
        {
            using (var context = new RequestorDBContext())
            {
                var item = context.Set<T>().Find(id);
                // The loaded item is removed through the same context; if Find returned null,
                // Remove receives null and throws.
                context.Set<T>().Remove(item);
                context.SaveChanges();
            }
        }

        public List<T> GetAll()
        {
            using (var context = new RequestorDBContext())
            {
                // ToList materialises the rows before the context is disposed, because a deferred
                // query could not run afterwards.
                return context.Set<T>().ToList();
            }
        }

        public T Get(Expression<System.Func<T, bool>> whereCondition)
        {
            using (var context = new RequestorDBContext())
            {
                // Returns null when nothing matches and throws when more than one row matches.
                return context.Set<T>().SingleOrDefault(whereCondition);
            }
        }
    }
}
