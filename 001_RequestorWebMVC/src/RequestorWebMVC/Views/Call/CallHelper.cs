using Requestor.Application.Core.Config;
using Requestor.Application.Core.Users;

namespace RequestorWebMVC.Views.Call {
    public static class CallHelper {
        /// <summary>
        /// Needs an operator and FENROMEX allowed in config; a null user gives false.
        /// </summary>
        public static bool IsFENROMEXAvailable(MembershipUserR user) {
            return user?.IsOperator == true && FENROMEXConfig.loadedConfig.Allow;
        }
    }
}
