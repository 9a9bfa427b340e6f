/*
 * Declares the contract for client instances. Callers register and unregister them per platform
 * and query them by user and notification type. They also read and remove queued push
 * notifications by id. The counting methods take expression-tree predicates, so an implementation
 * can translate the filter into a query.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;

namespace Requestor.Application.Interfaces
{
    public interface IClientInstanceService
    {
        /// <summary>
        /// Notification types arrive as a HashSet, so each type is given at most once per call. The
        /// language type carries its namespace because only Requestor.Domain.Enumerations is
        /// imported here.
        /// </summary>
        void RegisterClientInstance(string id, ClientInstancePlatformEnum platform, Domain.Model.Enumerations.LanguageEnum notificationLanguage, HashSet<GeneralNotificationTypeEnum> notificationTypes, string userProviderKey, string name, string ip);
        ClientInstance UnregisterClientInstance(string id, IEnumerable<ClientInstancePlatformEnum> platforms);
        ClientInstance UnregisterClientInstance(string id, ClientInstancePlatformEnum platform);
        List<ClientInstance> GetClientInstances(string userProviderKey, GeneralNotificationTypeEnum generalNotificationType, bool includeWebNotificationTypes, bool includeMobileNotificationTypes);
        List<ClientInstancePushNotification> GetPushNotificationsToSend();
        void RemovePushNotification(int id);
        int GetClientInstancesCount(Expression<Func<ClientInstance, bool>> predicate);
        int GetPushNotificationsCount(Expression<Func<ClientInstancePushNotification, bool>> predicate);
        bool DoesExistAnyClientInstance(ClientInstancePlatformEnum platform);
    }
}
