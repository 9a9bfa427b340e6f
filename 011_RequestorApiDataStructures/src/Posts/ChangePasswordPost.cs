/*
 * Two password-change shapes. One carries the old and new password. The other carries a key in
 * place of the old password.
 */
namespace RequestorApiDataStructures.Posts
{
    public class ChangePasswordPost
    {
        public string OldPassword { get; set; }
        public string NewPassword { get; set; }
    }

    public class ChangePasswordWithKeyPost
    {
        public string Key { get; set; }
        public string NewPassword { get; set; }
    }
}
