/*
 * Declares list, insert and delete-by-id operations for IpBlackList address ranges, with the list
 * exposed as IQueryable.
 */
using Requestor.Domain.Model.Entities;
using System.Linq;

namespace Requestor.Application.Interfaces
{
    public interface IIpBlackListService
    {
        IQueryable<IpBlackList> GetBlackList();
        void DeleteAddressRange(int id);
        void InsertAddressRange(IpBlackList range);
    }
}
