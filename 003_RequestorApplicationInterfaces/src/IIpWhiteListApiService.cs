/*
 * Declares list, insert and delete-by-id operations for IpWhiteListApi address ranges, with the
 * list exposed as IQueryable.
 */
using Requestor.Domain.Model.Entities;
using System.Linq;

namespace Requestor.Application.Interfaces
{
    public interface IIpWhiteListApiService
    {
        IQueryable<IpWhiteListApi> GetWhiteListApi();
        void DeleteAddressRange(int id);
        void InsertAddressRange(IpWhiteListApi range);
    }
}
