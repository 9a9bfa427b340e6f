namespace Requestor.Domain.Model
{
    /// <summary>
    /// Column lengths shared by several entities; they match the lengths the migrations give these columns.
    /// </summary>
    public static class AppLimit
    {
        /// <summary>
        /// Length of a user provider key (the AspNetUsers id: an AD user name or SID).
        /// </summary>
        public const int MaxAdUserNameOrSidLength = 184;

        /// <summary>
        /// Length of a colour value.
        /// </summary>
        public const int MaxColorLength = 32;

        /// <summary>
        /// Length of a title or subject.
        /// </summary>
        public const int MaxTitleLength = 256;
    }
}
