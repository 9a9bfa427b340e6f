/*
 * Application service over user accounts. It covers profile details and custom field values,
 * photos, email and web notification opt-outs, forced and emailed password changes, users awaiting
 * approval or email verification, signatures, and anonymization. Each method works through one or
 * more repositories. Every method that writes ends with one call to the shared unit of work's
 * SaveChanges, so all the inserts, deletes and edits a method makes are saved together. Read
 * methods return repository queries, lists or single rows, and they never save.
 */
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace Requestor.Application.Services
{
    public class UserDetailService : IUserDetailService
    {
        private IUserDetailRepository _userDetailRepository;
        private IUserFieldDataRepository _userFieldDataRepository;
        private IUserEmailNotificationRepository _userEmailNotificationRepository;
        private IUserWebNotificationRepository _userWebNotificationRepository;
        private IAfterLoggingChangePasswordRepository _afterLoggingChangePasswordRepository;
        private IChangePasswordEmailLinkRepository _changePasswordEmailLinkRepository;
        private IUsersAwaitingForApprovalRepository _usersAwaitingForApprovalRepository;
        private IUsersAwaitingForApprovalCustomerRepository _usersAwaitingForApprovalCustomerRepository;
        private IUserAwaitingForEmailVerificationRepository _userAwaitingForEmailVerificationRepository;
        private IUserSignatureRepository _userSignatureRepository;
        /// <summary>
        /// Shared by all the repositories above. The pending changes of one service method are
        /// saved by its single SaveChanges call at the end.
        /// </summary>
        private IUnitOfWork _unitOfWork;

        /// <summary>
        /// All collaborators are supplied by the caller and stored as given, with no null checks.
        /// </summary>
        public UserDetailService(IUserDetailRepository userDetailRepository, IUserFieldDataRepository userFieldDataRepository, IUserEmailNotificationRepository userEmailNotificationRepository, IUserWebNotificationRepository userWebNotificationRepository, IAfterLoggingChangePasswordRepository afterLoggingChangePasswordRepository, IChangePasswordEmailLinkRepository changePasswordEmailLinkRepository, IUsersAwaitingForApprovalRepository usersAwaitingForApprovalRepository, IUsersAwaitingForApprovalCustomerRepository usersAwaitingForApprovalCustomerRepository, IUserAwaitingForEmailVerificationRepository userAwaitingForEmailVerificationRepository, IUserSignatureRepository userSignatureRepository, IUnitOfWork unitOfWork)
        {
            _userDetailRepository = userDetailRepository;
            _userFieldDataRepository = userFieldDataRepository;
            _userEmailNotificationRepository = userEmailNotificationRepository;
            _userWebNotificationRepository = userWebNotificationRepository;
            _afterLoggingChangePasswordRepository = afterLoggingChangePasswordRepository;
            _changePasswordEmailLinkRepository = changePasswordEmailLinkRepository;
            _usersAwaitingForApprovalRepository = usersAwaitingForApprovalRepository;
            _usersAwaitingForApprovalCustomerRepository = usersAwaitingForApprovalCustomerRepository;
            _userAwaitingForEmailVerificationRepository = userAwaitingForEmailVerificationRepository;
            _userSignatureRepository = userSignatureRepository;
            _unitOfWork = unitOfWork;
        }

        /// <summary>
        /// The query is returned unexecuted, so callers can add filters before it runs.
        /// </summary>
        public IQueryable<UserDetail> Query()
        {
            return _userDetailRepository.Query();
        }

        public List<UserDetail> GetAll()
        {
            return _userDetailRepository.GetAll();
        }

        /// <summary>
        /// With createIfNotExist false, a missing user gives null. With true, a new row holding
        /// only the key and the current UTC time is inserted and saved at once through Insert, and
        /// then returned.
        /// </summary>
        public UserDetail Get(string userProviderKey, bool createIfNotExist = false)
        {
            var userDetail = _userDetailRepository.Get(userProviderKey);
            if (userDetail == null && createIfNotExist)
            {
                userDetail = new UserDetail { UserProviderKey = userProviderKey, CreatedDateUtc = DateTime.UtcNow };
                Insert(userDetail);
            }
            return userDetail;
        }

        /// <summary>
        /// Saves immediately, so callers such as Get see the row persisted before they continue.
        /// </summary>
        public void Insert(UserDetail ud)
        {
            _userDetailRepository.Insert(ud);
            _unitOfWork.SaveChanges();
        }

        public void Update(UserDetail ud)
        {
            _userDetailRepository.Update(ud);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Passing null for fields updates only the detail row and leaves field values alone.
        /// Passing an empty list deletes every stored value for the user. For example, stored field
        /// ids {1,2} with incoming {2,3} deletes 1, copies the values into 2 and inserts 3.
        /// </summary>
        public void Update(UserDetail userDetail, List<UserFieldData> fields)
        {
            _userDetailRepository.Update(userDetail);
            if (fields != null)
            {
                // Existing values are updated in place, new ones inserted and missing ones removed.
                var existing = _userFieldDataRepository.Query().Where(x => x.UserId == userDetail.UserProviderKey).ToList();
                // Works on the snapshot loaded above, so rows inserted later in this method are
                // never candidates for deletion.
                foreach (var old in existing.Where(x => !fields.Any(f => f.UserFieldId == x.UserFieldId)))
                    _userFieldDataRepository.Delete(old);
                foreach (var field in fields)
                {
                    var dbField = existing.FirstOrDefault(x => x.UserFieldId == field.UserFieldId);
                    if (dbField == null)
                    {
                        // New values are tied to the user here, so callers need not set UserId
                        // themselves.
                        field.UserId = userDetail.UserProviderKey;
                        _userFieldDataRepository.Insert(field);
                        continue;
                    }
                    // The loaded entity is edited directly and no repository Update is called for
                    // it. Its new values are left for the SaveChanges below.
                    dbField.TextBoxValue = field.TextBoxValue;
                    dbField.DoubleValue = field.DoubleValue;
                    dbField.LongValue = field.LongValue;
                    dbField.CheckBoxValue = field.CheckBoxValue;
                    dbField.DateValue = field.DateValue;
                    dbField.UserFieldItemId = field.UserFieldItemId;
                }
            }
            _unitOfWork.SaveChanges();
        }

        public void Delete(string userProviderKey)
        {
            _userDetailRepository.Delete(userProviderKey);
            _unitOfWork.SaveChanges();
        }

        public void UpdatePhoto(UserDetail userDetail, Image image)
        {
            // The image is always re-encoded as JPEG before storing, whatever format it arrived
            // in.
            var photo = ImageUtils.ConvertImageToByteArray(image, ImageFormat.Jpeg);
            // The hash is computed from the JPEG bytes just produced, so it matches the stored
            // photo.
            _userDetailRepository.UpdatePhoto(userDetail, photo, ImageUtils.GetUrlHash(photo));
            _unitOfWork.SaveChanges();
        }

        public void DeletePhoto(string userProviderKey)
        {
            _userDetailRepository.DeletePhoto(userProviderKey);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Returns null, with imageFormat also null, when the user has no photo. Otherwise
        /// imageFormat is JPEG, and the stored bytes come back as they are unless gray is
        /// requested.
        /// </summary>
        public byte[] GetPhoto(string userProviderKey, bool gray, out ImageFormat imageFormat)
        {
            byte[] photo = _userDetailRepository.GetPhoto(userProviderKey);
            // The out parameter must be assigned on both return paths, including this early one.
            if (photo == null)
            {
                imageFormat = null;
                return null;
            }

            // Photos are stored as JPEG.
            imageFormat = ImageFormat.Jpeg;
            if (!gray)
                return photo;

            // The stored bytes are decoded and then redrawn onto a blank bitmap of the same width
            // and height.
            using (var source = new MemoryStream(photo))
            using (var image = Image.FromStream(source))
            using (var grayImage = new Bitmap(image.Width, image.Height))
            {
                using (var graphics = Graphics.FromImage(grayImage))
                using (var attributes = new ImageAttributes())
                {
                    // Each output colour channel becomes 0.3·R + 0.59·G + 0.11·B, so all three are
                    // equal and the pixel is gray, while alpha passes through unchanged. For
                    // example, pure red (255,0,0) becomes (76.5,76.5,76.5) before rounding.
                    attributes.SetColorMatrix(new ColorMatrix(new[]
                    {
                        new float[] { .3f, .3f, .3f, 0, 0 },
                        new float[] { .59f, .59f, .59f, 0, 0 },
                        new float[] { .11f, .11f, .11f, 0, 0 },
                        new float[] { 0, 0, 0, 1, 0 },
                        new float[] { 0, 0, 0, 0, 1 }
                    }));
                    graphics.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
                }
                // The gray bitmap is encoded as JPEG again, so the returned bytes are newly
                // produced rather than the stored ones.
                return ImageUtils.ConvertImageToByteArray(grayImage, imageFormat);
            }
        }

        /// <summary>
        /// Returns only rows the user has explicitly set. Types with no row are treated as sent by
        /// GetUserEmailNotificationSend.
        /// </summary>
        public List<UserEmailNotification> GetUserEmailNotifications(string userProviderKey)
        {
            return _userEmailNotificationRepository.Query().Where(x => x.UserProviderKey == userProviderKey).ToList();
        }

        public List<UserWebNotification> GetUserWebNotifications(string userProviderKey)
        {
            return _userWebNotificationRepository.Query().Where(x => x.UserProviderKey == userProviderKey).ToList();
        }

        /// <summary>
        /// The enum is stored as its integer value, and there is at most one row per user and type
        /// through this method. An existing row has only Send changed, and the change is left for
        /// SaveChanges.
        /// </summary>
        public void InsertOrUpdateEmailNotification(string userProviderKey, NotificationResourceEnum notificationType, bool send)
        {
            int value = (int)notificationType;
            var item = _userEmailNotificationRepository.Query().FirstOrDefault(x => x.UserProviderKey == userProviderKey && x.NotificationResourceValue == value);
            if (item == null)
                _userEmailNotificationRepository.Insert(new UserEmailNotification { UserProviderKey = userProviderKey, NotificationResourceValue = value, Send = send });
            else
                item.Send = send;
            _unitOfWork.SaveChanges();
        }

        public void InsertOrUpdateWebNotification(string userProviderKey, WebNotificationResourceEnum notificationType, bool send)
        {
            int value = (int)notificationType;
            var item = _userWebNotificationRepository.Query().FirstOrDefault(x => x.UserProviderKey == userProviderKey && x.NotificationResourceValue == value);
            if (item == null)
                _userWebNotificationRepository.Insert(new UserWebNotification { UserProviderKey = userProviderKey, NotificationResourceValue = value, Send = send });
            else
                item.Send = send;
            _unitOfWork.SaveChanges();
        }

        public bool GetUserEmailNotificationSend(string userProviderKey, NotificationResourceEnum notificationType)
        {
            // A notification the user never set is sent.
            int value = (int)notificationType;
            var item = _userEmailNotificationRepository.Query().FirstOrDefault(x => x.UserProviderKey == userProviderKey && x.NotificationResourceValue == value);
            return item == null || item.Send;
        }

        /// <summary>
        /// Uses the same default as email: a web notification type with no stored row counts as
        /// sent.
        /// </summary>
        public bool GetUserWebNotificationSend(string userProviderKey, WebNotificationResourceEnum notificationType)
        {
            int value = (int)notificationType;
            var item = _userWebNotificationRepository.Query().FirstOrDefault(x => x.UserProviderKey == userProviderKey && x.NotificationResourceValue == value);
            return item == null || item.Send;
        }

        /// <summary>
        /// Calling this repeatedly adds one marker only, because InsertAfterLoggingChangePassword
        /// returns early when one exists.
        /// </summary>
        public void ChangePasswordAtNextLogon(string userProviderKey)
        {
            InsertAfterLoggingChangePassword(userProviderKey);
        }

        public void InsertAfterLoggingChangePassword(string userProviderKey)
        {
            // Nothing is saved when a marker already exists.
            if (HasChangePasswordAfterLogging(userProviderKey))
                return;
            _afterLoggingChangePasswordRepository.Insert(new AfterLoggingChangePassword { UserProviderKey = userProviderKey });
            _unitOfWork.SaveChanges();
        }

        public bool HasChangePasswordAfterLogging(string userProviderKey)
        {
            return _afterLoggingChangePasswordRepository.Query().Any(x => x.UserProviderKey == userProviderKey);
        }

        /// <summary>
        /// Removes every marker for the user, so duplicates from other sources are cleared as well.
        /// SaveChanges still runs when there are none.
        /// </summary>
        public void DeleteAfterLoggingChangePassword(string userProviderKey)
        {
            foreach (var item in _afterLoggingChangePasswordRepository.Query().Where(x => x.UserProviderKey == userProviderKey).ToList())
                _afterLoggingChangePasswordRepository.Delete(item);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// The link is valid for one day from insertion. For example, a link added at 10:00 UTC
        /// expires at 10:00 UTC the next day.
        /// </summary>
        public void InsertChangePasswordEmailLink(string generateKey, string username, string email)
        {
            var now = DateTime.UtcNow;
            _changePasswordEmailLinkRepository.Insert(new ChangePasswordEmailLink
            {
                Key = generateKey,
                Username = username,
                Email = email,
                DateAddUTC = now,
                DateEndValidityUTC = now.AddDays(1)
            });
            _unitOfWork.SaveChanges();
        }

        public bool ChangePasswordKeyExist(string key)
        {
            var now = DateTime.UtcNow;
            // The comparison is strict, so a key checked at exactly its end time reports false.
            // Expired rows are not removed here.
            return _changePasswordEmailLinkRepository.Query().Any(x => x.Key == key && x.DateEndValidityUTC > now);
        }

        /// <summary>
        /// Loads the link whatever its validity. Callers must check expiry through
        /// ChangePasswordKeyExist.
        /// </summary>
        public ChangePasswordEmailLink GetChangePasswordEmailLink(string id)
        {
            return _changePasswordEmailLinkRepository.Get(id);
        }

        public void DeleteChangePasswordEmailLink(string key)
        {
            _changePasswordEmailLinkRepository.Delete(key);
            _unitOfWork.SaveChanges();
        }

        public IQueryable<UserAwaitingForApproval> GetAllUsersAwaitingForApprovalQuery()
        {
            return _usersAwaitingForApprovalRepository.Query();
        }

        public UserAwaitingForApproval GetUserAwaitingForApproval(int id)
        {
            return _usersAwaitingForApprovalRepository.Get(id);
        }

        public void DeleteUserAwaitingForApproval(int id)
        {
            DeleteUserAwaitingForApprovals(new List<int> { id });
        }

        /// <summary>
        /// Customer rows pointing at the given ids are deleted first, then each approval by id, all
        /// in one save. An empty list saves nothing new.
        /// </summary>
        public void DeleteUserAwaitingForApprovals(List<int> ids)
        {
            foreach (var customer in _usersAwaitingForApprovalCustomerRepository.Query().Where(x => ids.Contains(x.UserAwaitingForApprovalId)).ToList())
                _usersAwaitingForApprovalCustomerRepository.Delete(customer);
            foreach (var id in ids)
                _usersAwaitingForApprovalRepository.DeleteQuiet(id);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Detaches the customer from every pending approval it belongs to, leaving the approvals
        /// themselves in place.
        /// </summary>
        public void RemoveCustomerFromUserAwaitingForApproval(int customerId)
        {
            foreach (var customer in _usersAwaitingForApprovalCustomerRepository.Query().Where(x => x.CustomerId == customerId).ToList())
                _usersAwaitingForApprovalCustomerRepository.Delete(customer);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// approvalId excludes the record being edited from the check. For example, editing record
        /// 7 with its own unchanged username gives false unless another record has it. A null
        /// approvalId checks all records.
        /// </summary>
        public bool DoesExistUserNameInUserAwaitingForApproval(string username, int? approvalId)
        {
            return _usersAwaitingForApprovalRepository.Query().Any(x => x.UserName == username && (approvalId == null || x.Id != approvalId.Value));
        }

        /// <summary>
        /// Same rule as the username check above, applied to the email address.
        /// </summary>
        public bool DoesExistEmailInUserAwaitingForApproval(string email, int? approvalId)
        {
            return _usersAwaitingForApprovalRepository.Query().Any(x => x.Email == email && (approvalId == null || x.Id != approvalId.Value));
        }

        public void InsertUserAwaitingForApproval(UserAwaitingForApproval newData)
        {
            _usersAwaitingForApprovalRepository.Insert(newData);
            _unitOfWork.SaveChanges();
        }

        public int UsersAwaitingForApprovalCount()
        {
            return _usersAwaitingForApprovalRepository.Query().Count();
        }

        public void UpdateUserAwaitingFroApprooval(UserAwaitingForApproval edit)
        {
            _usersAwaitingForApprovalRepository.Update(edit);
            _unitOfWork.SaveChanges();
        }

        public void InsertUserAwaitingForEmailVerification(UserAwaitingForEmailVerification data)
        {
            _userAwaitingForEmailVerificationRepository.Insert(data);
            _unitOfWork.SaveChanges();
        }

        public IQueryable<UserAwaitingForEmailVerification> UserAwaitingForEmailVerificationQuery()
        {
            return _userAwaitingForEmailVerificationRepository.Query();
        }

        /// <summary>
        /// Returned as an unexecuted query filtered by user.
        /// </summary>
        public IQueryable<UserSignature> GetUserSignatures(string userProviderKey)
        {
            return _userSignatureRepository.Query().Where(x => x.UserId == userProviderKey);
        }

        public void DeleteUserSignature(int id)
        {
            _userSignatureRepository.Delete(id);
            _unitOfWork.SaveChanges();
        }

        public UserSignature GetUserSignature(int id)
        {
            return _userSignatureRepository.Get(id);
        }

        public void InsertUserSignature(UserSignature newData)
        {
            _userSignatureRepository.Insert(newData);
            _unitOfWork.SaveChanges();
        }

        public void UpdateUserSignature(UserSignature editData)
        {
            _userSignatureRepository.Update(editData);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Returns the texts of only those signatures of the user marked for automatic use and
        /// linked to the given mailbox. The list is empty when none match.
        /// </summary>
        public List<string> GetAutomaticUseUserSignaturesForServiceMailbox(string userProviderKey, int serviceMailboxId)
        {
            return _userSignatureRepository.Query()
                .Where(x => x.UserId == userProviderKey && x.AutomaticUse && x.ServiceMailboxes.Any(m => m.Id == serviceMailboxId))
                .Select(x => x.SignatureText)
                .ToList();
        }

        /// <summary>
        /// Returns false and saves nothing when the user has no detail row. Otherwise the detail is
        /// cleared, its field values and signatures are deleted, and the account is flagged, all in
        /// one save.
        /// </summary>
        public bool AnonymizeUser(string userProviderKey)
        {
            var userDetail = _userDetailRepository.Get(userProviderKey);
            if (userDetail == null)
                return false;

            // Personal data is cleared; the account itself is kept so that its tickets stay linked.
            userDetail.FirstName = null;
            userDetail.MiddleName = null;
            userDetail.LastName = null;
            userDetail.DisplayName = null;
            userDetail.NoteBesideName = null;
            userDetail.SkypeName = null;
            userDetail.FacebookUrl = null;
            userDetail.TwitterUrl = null;
            userDetail.IcqNumber = null;
            userDetail.AdditionalInformation = null;
            userDetail.AdminNote = null;
            userDetail.OperatorNote = null;
            userDetail.Company = null;
            userDetail.Country = null;
            userDetail.Sex = null;
            // All photo columns are cleared together, including the hashes, so no stale hash
            // survives the photo.
            userDetail.PhotoJpeg = null;
            userDetail.PhotoHashAD = null;
            userDetail.PhotoUrlHash = null;
            userDetail.PhotoLastUpdatedUtc = null;

            foreach (var field in _userFieldDataRepository.Query().Where(x => x.UserId == userProviderKey).ToList())
                _userFieldDataRepository.Delete(field);
            foreach (var signature in _userSignatureRepository.Query().Where(x => x.UserId == userProviderKey).ToList())
                _userSignatureRepository.Delete(signature);

            // When no User is linked, only the detail row, field values and signatures change, and
            // the account carries no anonymized flag or time.
            if (userDetail.User != null)
            {
                userDetail.User.Anonymized = true;
                userDetail.User.AnonymizedUtc = DateTime.UtcNow;
            }
            _unitOfWork.SaveChanges();
            return true;
        }
    }
}
