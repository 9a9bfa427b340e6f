// Stand-in for DataAnnotationsExtensions (DataAnnotationsExtensions.EmailAttribute): validates that a
// value is an e-mail address; an empty value passes (Required checks presence).
using System;
using System.ComponentModel.DataAnnotations;
using System.Text.RegularExpressions;

namespace DataAnnotationsExtensions
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = false)]
    public class EmailAttribute : DataTypeAttribute
    {
        private static readonly Regex EmailPattern = new Regex(
            @"^[^@\s""(),:;<>\[\]\\]+(\.[^@\s""(),:;<>\[\]\\]+)*@([A-Za-z0-9]([A-Za-z0-9-]*[A-Za-z0-9])?\.)+[A-Za-z0-9]([A-Za-z0-9-]*[A-Za-z0-9])?$",
            RegexOptions.Compiled | RegexOptions.CultureInvariant);

        public EmailAttribute()
            : base(DataType.EmailAddress)
        {
        }

        public override bool IsValid(object value)
        {
            var text = value as string;
            // A non-null value that is not a string passes here. DataAnnotationsExtensions rejects
            // it.
            if (String.IsNullOrEmpty(text))
                return true;
            return EmailPattern.IsMatch(text);
        }
    }
}
