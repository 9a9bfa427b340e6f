/*
 * Records password changes per user and returns the most recent ones, newest first, as deferred
 * queries.
 */
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Services
{
	public class PasswordChangeLogService : IPasswordChangeLogService
	{
		private IPasswordChangeLogRepository _passwordChangeLogRepository;
		private IUnitOfWork _unitOfWork;

		public PasswordChangeLogService(IPasswordChangeLogRepository passwordChangeLogRepository, IUnitOfWork unitOfWork)
		{
			this._passwordChangeLogRepository = passwordChangeLogRepository;
			this._unitOfWork = unitOfWork;
		}

		/// <summary>
		/// With passwordIsChanging false, the newest entry is skipped first; for example, changes
		/// on days 5, 4, 3, 2 and 1 with count 3 give 5, 4, 3 when true and 4, 3, 2 when false.
		/// </summary>
		public IEnumerable<PasswordChangeLog> GetLastPasswordChanges(string userProviderKey, int count, bool passwordIsChanging = true)
		{
			if (passwordIsChanging)
			{
				return _passwordChangeLogRepository.Query().Where(ph => ph.UserId == userProviderKey).OrderByDescending(ph => ph.ChangeDateUtc).Take(count);
			}

			return _passwordChangeLogRepository.Query().Where(ph => ph.UserId == userProviderKey).OrderByDescending(ph => ph.ChangeDateUtc).Skip(1).Take(count);
		}

		/// <summary>
		/// Saves immediately, so the new entry appears in the next lookup.
		/// </summary>
		public void InsertPasswordChangeLog(PasswordChangeLog passwordChangeLog)
		{
			_passwordChangeLogRepository.Insert(passwordChangeLog);
			this._unitOfWork.SaveChanges();
		}
	}
}
