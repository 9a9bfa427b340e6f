/*
 * Exposes the IP blacklist as stored address ranges: callers read it as a query they can extend,
 * and each insert or delete of a range is saved at once through the unit of work.
 */
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using System.Linq;

namespace Requestor.Application.Services
{
	public class IpBlackListService : IIpBlackListService
	{
		private IIpBlackListRepository _ipBlackListRepository;
		private IUnitOfWork _unitOfWork;

		public IpBlackListService(IIpBlackListRepository ipBlackListRepository, IUnitOfWork unitOfWork)
		{
			_ipBlackListRepository = ipBlackListRepository;
			_unitOfWork = unitOfWork;
		}

		/// <summary>
		/// Returns the query without running it, so callers can add filters before it executes.
		/// </summary>
		public IQueryable<IpBlackList> GetBlackList()
		{
			return _ipBlackListRepository.Query();
		}

		public void DeleteAddressRange(int id)
		{
			_ipBlackListRepository.Delete(id);
			_unitOfWork.SaveChanges();
		}

		public void InsertAddressRange(IpBlackList range)
		{
			_ipBlackListRepository.Insert(range);
			_unitOfWork.SaveChanges();
		}
	}
}
