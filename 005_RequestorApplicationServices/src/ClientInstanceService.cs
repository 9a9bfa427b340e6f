/*
 * Keeps a registry of client instances, keyed by id plus platform, along with each instance's push
 * notification types and its queued push notifications. RegisterClientInstance creates or
 * refreshes an instance and replaces its type set. UnregisterClientInstance removes an instance
 * and its queued notifications, and the other methods query or count instances and notifications.
 * Two repositories stage the changes, and each writing method ends with one SaveChanges on the
 * shared unit of work, which persists everything staged before it.
 */
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;

namespace Requestor.Application.Services
{
	public class ClientInstanceService : IClientInstanceService
	{
		private IClientInstanceRepository _clientInstanceRepository;
		private IClientInstancePushNotificationRepository _clientInstancePushNotificationRepository;
		private IUnitOfWork _unitOfWork;

		public ClientInstanceService(IUnitOfWork unitOfWork, IClientInstanceRepository clientInstanceRepository, IClientInstancePushNotificationRepository clientInstancePushNotificationRepository)
		{
			_unitOfWork = unitOfWork;
			this._clientInstanceRepository = clientInstanceRepository;
			this._clientInstancePushNotificationRepository = clientInstancePushNotificationRepository;
		}

		#region Client Instances

		/// <summary>
		/// Upserts by the (id, platform) pair: SingleOrDefault throws if more than one row matches,
		/// and a null result builds a new instance. Name is cut to 256 characters and ip to 45. A
		/// null ip keeps the stored address.
		/// </summary>
		public void RegisterClientInstance(string id, ClientInstancePlatformEnum platform, LanguageEnum notificationLanguage, HashSet<GeneralNotificationTypeEnum> notificationTypes, string userProviderKey, string name, string ip)
		{
			var clientInstance = _clientInstanceRepository.Query().Where(x => x.Id == id && x.Platform == platform).SingleOrDefault();
			var edit = clientInstance != null;
			if (!edit)
			{
				clientInstance = new ClientInstance() { Id = id, Platform = platform };
			}
			clientInstance.NotificationLanguage = notificationLanguage;
			clientInstance.UserProviderKey = userProviderKey;
			clientInstance.Name = StringUtils.Truncate(name, 256, false);
			clientInstance.LastActivityUtc = DateTime.UtcNow;
			if (ip != null)
				clientInstance.Ip = StringUtils.Truncate(ip, 45, false);
			if (!edit)
			{
				_clientInstanceRepository.Insert(clientInstance);
			}
			else
			{
				_clientInstanceRepository.Update(clientInstance);
			}

			// The type collection is rebuilt, not merged, so the passed set replaces every earlier
			// type, and a null set leaves none; for example, stored {A, B} with argument {B, C}
			// ends as {B, C}.
			if (clientInstance.ClientInstancePushNotificationTypes == null)
				clientInstance.ClientInstancePushNotificationTypes = new Collection<ClientInstancePushNotificationType>();
			else
				clientInstance.ClientInstancePushNotificationTypes.Clear();
			if (notificationTypes != null)
				notificationTypes.ToList().ForEach(x =>
				{
					clientInstance.ClientInstancePushNotificationTypes.Add(new ClientInstancePushNotificationType() { GeneralNotificationType = x });
				});
			// One save persists the insert or update together with the rebuilt types.
			_unitOfWork.SaveChanges();
		}

		public ClientInstance UnregisterClientInstance(string id, ClientInstancePlatformEnum platform)
		{
			return this.UnregisterClientInstance(id, new[] { platform });
		}

		/// <summary>
		/// Matches the id against any of the given platforms, and SingleOrDefault throws when the
		/// id exists on more than one of them. Queued push notifications are deleted before the
		/// instance, and both are saved together. Returns the deleted instance, or null with
		/// nothing saved.
		/// </summary>
		public ClientInstance UnregisterClientInstance(string id, IEnumerable<ClientInstancePlatformEnum> platforms)
		{
			var ret = _clientInstanceRepository.Query().Where(x => x.Id == id && platforms.Contains(x.Platform)).SingleOrDefault();
			if (ret != null)
			{
				foreach (var item in ret.ClientInstancePushNotifications.ToList())
				{
					_clientInstancePushNotificationRepository.Delete(item);
				}

				_clientInstanceRepository.Delete(ret);
				_unitOfWork.SaveChanges();
			}
			return ret;
		}

		/// <summary>
		/// Returns the user's instances holding the given type when includeMobileNotificationTypes
		/// is set, plus all the user's Web instances when includeWebNotificationTypes is set. The
		/// type branch does not check the platform. With both flags false the result is empty.
		/// </summary>
		public List<ClientInstance> GetClientInstances(string userProviderKey, GeneralNotificationTypeEnum generalNotificationType, bool includeWebNotificationTypes, bool includeMobileNotificationTypes)
		{
			return _clientInstanceRepository.Query()
				.Where(x => x.UserProviderKey == userProviderKey
					&&
					(
						(includeMobileNotificationTypes && x.ClientInstancePushNotificationTypes.Select(y => y.GeneralNotificationType).Contains(generalNotificationType)
						)
						||
						(
							includeWebNotificationTypes && x.Platform == ClientInstancePlatformEnum.Web
						)
					)
				).ToList();
		}

		public List<ClientInstancePushNotification> GetPushNotificationsToSend()
		{
			return _clientInstancePushNotificationRepository.GetAllIncludeClientInstance();
		}

		public void RemovePushNotification(int id)
		{
			_clientInstancePushNotificationRepository.Delete(id);
			_unitOfWork.SaveChanges();
		}

		/// <summary>
		/// The predicate is an expression, so it becomes part of the repository query before
		/// counting.
		/// </summary>
		public int GetClientInstancesCount(Expression<Func<ClientInstance, bool>> predicate)
		{
			return _clientInstanceRepository.Query().Count(predicate);
		}

		public int GetPushNotificationsCount(Expression<Func<ClientInstancePushNotification, bool>> predicate)
		{
			return _clientInstancePushNotificationRepository.Query().Count(predicate);
		}

		public bool DoesExistAnyClientInstance(ClientInstancePlatformEnum platform)
		{
			return _clientInstanceRepository.Query().Any(x => x.Platform == platform);
		}

		#endregion

	}
}
