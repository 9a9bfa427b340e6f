using System;

namespace Requestor.Domain.Enumerations
{
    /// <summary>
    /// Bits of the Active Directory attribute userAccountControl that the program reads.
    /// </summary>
    [Flags]
    public enum UserAccountControl
    {
        ACCOUNTDISABLE = 0x0002,
        LOCKOUT = 0x0010
    }
}
