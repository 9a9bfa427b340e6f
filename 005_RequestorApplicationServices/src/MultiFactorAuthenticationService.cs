/*
 * Reads and changes the TOTP settings stored on user records, found by matching the user's Id
 * against the passed userProviderKey. Enable and Disable write the flag and the key together and
 * save at once, and an unknown user is ignored without error. The query methods report which users
 * have TOTP enabled, whether one user has it with a key present, and the stored key itself.
 */
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using System.Linq;

namespace Requestor.Application.Services
{
	public class MultiFactorAuthenticationService : IMultiFactorAuthenticationService
	{
		private IUserRepository _userRepository;
		private IUnitOfWork _unitOfWork;

		public MultiFactorAuthenticationService(IUserRepository userRepository, IUnitOfWork unitOfWork)
		{
			_userRepository = userRepository;
			_unitOfWork = unitOfWork;
		}

		public int GetCountOfUsersWithTOTPAuthenticationEnabled()
		{
			// Counts on the filtered query, so users are not loaded into memory to be counted.
			return this.GetUsersWithTOTPAuthenticationEnabled().Count();
		}

		public IQueryable<User> GetUsersWithTOTPAuthenticationEnabled()
		{
			return _userRepository.Query().Where(u => u.TOTPAuthenticationEnabled);
		}

		public void EnableTOTPAuthentication(string userProviderKey, string TOTPAuthenticationKey)
		{
			User user = _userRepository.Query().Where(u => u.Id == userProviderKey).FirstOrDefault();
			if (user != null)
			{
				user.TOTPAuthenticationEnabled = true;
				user.TOTPAuthenticationKey = TOTPAuthenticationKey;
				_userRepository.Update(user);
				_unitOfWork.SaveChanges();
			}
		}

		public void DisableTOTPAuthentication(string userProviderKey)
		{
			var user = _userRepository.Query().Where(u => u.Id == userProviderKey).FirstOrDefault();
			if (user != null)
			{
				user.TOTPAuthenticationEnabled = false;
				user.TOTPAuthenticationKey = null;
				_userRepository.Update(user);
				_unitOfWork.SaveChanges();
			}
		}

		/// <summary>
		/// True only when the flag is set and a non-empty key is stored; an unknown user, or a flag
		/// without a key, gives false.
		/// </summary>
		public bool HasUserEnabledTOTPAuthentication(string userProviderKey)
		{
			bool hasUserEnabledTOTPAuthentication = false;
			User user = _userRepository.Query().Where(u => u.Id == userProviderKey).FirstOrDefault();
			if (user != null)
			{
				hasUserEnabledTOTPAuthentication = user.TOTPAuthenticationEnabled && !string.IsNullOrEmpty(user.TOTPAuthenticationKey);
			}
			return hasUserEnabledTOTPAuthentication;
		}

		public string GetTOTPAuthenticationEncryptedSecretKey(string userProviderKey)
		{
			// Projects only the key column and returns null both for an unknown user and for a
			// user without a key.
			return this._userRepository.Query().Where(u => u.Id == userProviderKey).Select(u => u.TOTPAuthenticationKey).FirstOrDefault();
		}
	}
}
