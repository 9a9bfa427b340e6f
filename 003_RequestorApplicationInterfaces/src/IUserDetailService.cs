/*
 * Declares the per-user data, keyed mostly by user provider key. It covers details and field
 * values, the photo, email and web notification preferences, password change state and email
 * links, users awaiting approval or email verification, signatures, and anonymization.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;

namespace Requestor.Application.Interfaces
{
    public interface IUserDetailService
    {
        IQueryable<UserDetail> Query();

        List<UserDetail> GetAll();

        /// <summary>
        /// createIfNotExist defaults to false, so callers have to opt in to getting a newly created
        /// detail.
        /// </summary>
        UserDetail Get(string userProviderKey, bool createIfNotExist = false);

        void Insert(UserDetail ud);

        void Update(UserDetail ud);

        /// <summary>
        /// This overload of Update also takes a list of UserFieldData values alongside the detail.
        /// </summary>
        void Update(UserDetail userDetail, List<UserFieldData> fields);

        void Delete(string userProviderKey);

        /// <summary>
        /// Accepts a System.Drawing Image. GetPhoto returns raw bytes and reports the format
        /// through its out ImageFormat.
        /// </summary>
        void UpdatePhoto(UserDetail userDetail, Image image);

        void DeletePhoto(string userProviderKey);

        /// <summary>
        /// The gray flag is one of the inputs, and the imageFormat out parameter has to be assigned
        /// by every implementation.
        /// </summary>
        byte[] GetPhoto(string userProviderKey, bool gray, out ImageFormat imageFormat);

        List<UserEmailNotification> GetUserEmailNotifications(string userProviderKey);

        List<UserWebNotification> GetUserWebNotifications(string userProviderKey);

        /// <summary>
        /// Both InsertOrUpdate members take a user, one notification enum value and a send flag.
        /// The matching Get...Send members return a bool for the same pair.
        /// </summary>
        void InsertOrUpdateEmailNotification(string userProviderKey, NotificationResourceEnum notificationType, bool send);

        void InsertOrUpdateWebNotification(string userProviderKey, WebNotificationResourceEnum notificationType, bool send);

        bool GetUserEmailNotificationSend(string userProviderKey, NotificationResourceEnum notificationType);

        bool GetUserWebNotificationSend(string userProviderKey, WebNotificationResourceEnum notificationType);

        void ChangePasswordAtNextLogon(string userProviderKey);

        void InsertAfterLoggingChangePassword(string userProviderKey);

        bool HasChangePasswordAfterLogging(string userProviderKey);

        void DeleteAfterLoggingChangePassword(string userProviderKey);

        /// <summary>
        /// Takes a generated key, the user name and the email. The other link members look the link
        /// up, check it or delete it by a string key.
        /// </summary>
        void InsertChangePasswordEmailLink(string generateKey, string username, string email);

        bool ChangePasswordKeyExist(string key);

        ChangePasswordEmailLink GetChangePasswordEmailLink(string id);

        void DeleteChangePasswordEmailLink(string key);

        IQueryable<UserAwaitingForApproval> GetAllUsersAwaitingForApprovalQuery();

        UserAwaitingForApproval GetUserAwaitingForApproval(int id);

        void DeleteUserAwaitingForApproval(int id);

        void DeleteUserAwaitingForApprovals(List<int> ids);
        /// <summary>
        /// Clears the customer from the users awaiting approval, so a deleted customer is no
        /// longer offered to them.
        /// </summary>
        void RemoveCustomerFromUserAwaitingForApproval(int customerId);

        /// <summary>
        /// The optional approvalId is passed to both uniqueness checks, here and in
        /// DoesExistEmailInUserAwaitingForApproval.
        /// </summary>
        bool DoesExistUserNameInUserAwaitingForApproval(string username, int? approvalId);

        bool DoesExistEmailInUserAwaitingForApproval(string email, int? approvalId);

        void InsertUserAwaitingForApproval(UserAwaitingForApproval newData);

        int UsersAwaitingForApprovalCount();

        /// <summary>
        /// The member name is spelled UpdateUserAwaitingFroApprooval, and implementations and
        /// callers have to use it exactly.
        /// </summary>
        void UpdateUserAwaitingFroApprooval(UserAwaitingForApproval edit);

        void InsertUserAwaitingForEmailVerification(UserAwaitingForEmailVerification data);

        IQueryable<UserAwaitingForEmailVerification> UserAwaitingForEmailVerificationQuery();

        IQueryable<UserSignature> GetUserSignatures(string userProviderKey);

        void DeleteUserSignature(int id);

        UserSignature GetUserSignature(int id);

        void InsertUserSignature(UserSignature newData);

        void UpdateUserSignature(UserSignature editData);

        /// <summary>
        /// Takes a user and a service mailbox id, and returns the signatures as strings, not
        /// UserSignature entities.
        /// </summary>
        List<string> GetAutomaticUseUserSignaturesForServiceMailbox(string userProviderKey, int serviceMailboxId);

        /// <summary>
        /// Returns a bool rather than throwing through the signature.
        /// </summary>
        bool AnonymizeUser(string userProviderKey);
    }
}
