/*
 * Narrower CRUD contract limited to EntityBase types: it has no Reload, Select, Query or bulk
 * deletes and does not extend IGenericRepository.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IGenericRepositoryThreadSafe<T> : IRepositoryBase where T : EntityBase
    {
        T Get(object id);

        void Insert(T entity);

        void Update(T entity);

        void Delete(T entity);

        void Delete(object id);

        List<T> GetAll();

        T Get(Expression<System.Func<T, bool>> whereCondition);
    }
}
