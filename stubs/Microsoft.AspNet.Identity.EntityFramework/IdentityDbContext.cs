// Stand-in for Microsoft.AspNet.Identity.EntityFramework: the EF context of users, roles, user
// roles, logins and claims, kept in the AspNetUsers, AspNetRoles, AspNetUserRoles,
// AspNetUserLogins and AspNetUserClaims tables.
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Validation;
using System.Globalization;
using System.Linq;

namespace Microsoft.AspNet.Identity.EntityFramework
{
    public class IdentityDbContext<TUser, TRole, TKey, TUserLogin, TUserRole, TUserClaim> : DbContext
        where TUser : IdentityUser<TKey, TUserLogin, TUserRole, TUserClaim>
        where TRole : IdentityRole<TKey, TUserRole>
        where TUserLogin : IdentityUserLogin<TKey>
        where TUserRole : IdentityUserRole<TKey>
        where TUserClaim : IdentityUserClaim<TKey>
    {
        public IdentityDbContext(string nameOrConnectionString) : base(nameOrConnectionString)
        {
        }

        public virtual IDbSet<TUser> Users { get; set; }

        public virtual IDbSet<TRole> Roles { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            var user = modelBuilder.Entity<TUser>().ToTable("AspNetUsers");
            user.HasMany(u => u.Roles).WithRequired().HasForeignKey(ur => ur.UserId);
            user.HasMany(u => u.Claims).WithRequired().HasForeignKey(uc => uc.UserId);
            user.HasMany(u => u.Logins).WithRequired().HasForeignKey(ul => ul.UserId);
            // The library also puts a unique UserNameIndex on the name, and gives role names a 256
            // limit and a unique RoleNameIndex; this model has neither.
            user.Property(u => u.UserName).IsRequired().HasMaxLength(256);
            user.Property(u => u.Email).HasMaxLength(256);

            modelBuilder.Entity<TUserRole>().HasKey(r => new { r.UserId, r.RoleId }).ToTable("AspNetUserRoles");

            modelBuilder.Entity<TUserLogin>().HasKey(l => new { l.LoginProvider, l.ProviderKey, l.UserId }).ToTable("AspNetUserLogins");

            modelBuilder.Entity<TUserClaim>().ToTable("AspNetUserClaims");

            var role = modelBuilder.Entity<TRole>().ToTable("AspNetRoles");
            role.Property(r => r.Name).IsRequired();
            role.HasMany(r => r.Users).WithRequired().HasForeignKey(ur => ur.RoleId);
        }

        /// <summary>
        /// A new user must have a name no other user has.
        /// </summary>
        protected override DbEntityValidationResult ValidateEntity(DbEntityEntry entityEntry, IDictionary<object, object> items)
        {
            // The library also rejects an added role whose name is taken and, with
            // RequireUniqueEmail, a taken email.
            var user = entityEntry != null && entityEntry.State == EntityState.Added ? entityEntry.Entity as TUser : null;
            if (user != null && Users.Any(u => u.UserName == user.UserName))
            {
                var error = new DbValidationError("User", string.Format(CultureInfo.CurrentCulture, "User name {0} is already taken.", user.UserName));
                return new DbEntityValidationResult(entityEntry, new List<DbValidationError> { error });
            }
            return base.ValidateEntity(entityEntry, items);
        }
    }
}
