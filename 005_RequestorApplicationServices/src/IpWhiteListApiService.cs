/*
 * Manages API whitelist address ranges: GetWhiteListApi hands out the repository query without
 * running it, so callers can filter it further, while DeleteAddressRange and InsertAddressRange
 * each stage one change and save it immediately through the unit of work.
 */
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using System.Linq;

namespace Requestor.Application.Services
{
	public class IpWhiteListApiService : IIpWhiteListApiService
	{
		private IIpWhiteListApiRepository _ipWhiteListApiRepository;
		private IUnitOfWork _unitOfWork;

		public IpWhiteListApiService(IIpWhiteListApiRepository ipWhiteListApiRepository, IUnitOfWork unitOfWork)
		{
			_ipWhiteListApiRepository = ipWhiteListApiRepository;
			_unitOfWork = unitOfWork;
		}

		public IQueryable<IpWhiteListApi> GetWhiteListApi()
		{
			return _ipWhiteListApiRepository.Query();
		}

		public void DeleteAddressRange(int id)
		{
			_ipWhiteListApiRepository.Delete(id);
			_unitOfWork.SaveChanges();
		}

		public void InsertAddressRange(IpWhiteListApi range)
		{
			_ipWhiteListApiRepository.Insert(range);
			_unitOfWork.SaveChanges();
		}
	}
}
