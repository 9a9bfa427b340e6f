/*
 * Base CRUD contract that most repositories here extend: lookups by key or predicate, insert,
 * update, several deletes, reload, a full List load and a deferred IQueryable for composing
 * queries.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IGenericRepository<T> : IRepositoryBase
    {
        T Get(object id);

        void Reload(T entity);

        void Insert(T entity);

        void Update(T entity);

        void Delete(T entity);

        void Delete(object id);

        void DeleteQuiet(object id);

        void DeleteAll();

        List<T> GetAll();

        /// <summary>
        /// Filter and orderBy default to null, so they can be omitted; orderBy receives the
        /// unsorted query and returns its ordered form.
        /// </summary>
        IEnumerable<T> Select(
            Expression<System.Func<T, bool>> filter = null,
            System.Func<IQueryable<T>, IOrderedQueryable<T>> orderBy = null,
            string includeProperties = "");

        T Get(Expression<System.Func<T, bool>> whereCondition);

        IQueryable<T> Query();
    }
}
