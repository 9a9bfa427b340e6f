/*
 * Reads, sets and clears a user's stored JPEG photo together with its update time and URL hash.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using System;
using System.Linq;

namespace Requestor.Infrastructure.Repository.EF
{
    public class UserDetailRepository : GenericRepository<UserDetail>, IUserDetailRepository
    {
        /// <summary>
        /// Only changes the given entity in memory; nothing is written until the context is saved.
        /// </summary>
        public void UpdatePhoto(UserDetail userDetail, byte[] photo, string urlHash)
        {
            userDetail.PhotoLastUpdatedUtc = DateTime.UtcNow;
            userDetail.PhotoJpeg = photo;
            userDetail.PhotoUrlHash = urlHash;
        }
        public void DeletePhoto(string userProviderKey)
        {
            // Clears all three photo fields together, so they stay consistent.
            UserDetail userDetail = Get(userProviderKey);
            userDetail.PhotoLastUpdatedUtc = null;
            userDetail.PhotoJpeg = null;
            userDetail.PhotoUrlHash = null;
        }
        public byte[] GetPhoto(string userProviderKey)
        {
            // Projects only the photo column; null comes back when no user matches or the user has
            // no photo.
            byte[] photo = dbSet.Where(x => x.UserProviderKey == userProviderKey).Select(x => x.PhotoJpeg).FirstOrDefault();
            if (photo == null)
                return null;
            return photo;
        }
    }
}
