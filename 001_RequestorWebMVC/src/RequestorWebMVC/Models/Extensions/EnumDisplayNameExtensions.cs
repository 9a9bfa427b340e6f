using Requestor.Application.Core.Localization;
using System;

namespace RequestorWebMVC.Models.Extensions
{
    /// <summary>
    /// An enum member's display name (its Display attribute's text), as the views write it.
    /// </summary>
    public static class EnumDisplayNameExtensions
    {
        public static string GetDisplayName(this Enum value)
        {
            return Languages.GetDisplayName(value);
        }
    }
}
