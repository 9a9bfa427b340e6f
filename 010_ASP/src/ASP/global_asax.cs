/*
 * Makes the web application class derive from MvcApplication and exposes the request's profile
 * typed as DefaultProfile.
 */
namespace RequestorWebMVC
{
    #line 7 "..\..\Global.asax.cs"
    public class global_asax : RequestorWebMVC.MvcApplication
    {
        private static bool @__initialized;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global_asax()
        {
            if ((global_asax.@__initialized == false))
            {
                global_asax.@__initialized = true;
            }
        }
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                // A direct cast, so a profile of any other type throws InvalidCastException.
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
    }
}
