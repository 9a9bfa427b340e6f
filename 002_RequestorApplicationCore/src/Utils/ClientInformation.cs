/*
 * Reads the current HTTP request and reports the caller's operating system, browser with version,
 * and IP address through three out parameters. All three start as null and stay null when there is
 * no context, request, browser capability data or referrer. Otherwise the IP comes from
 * IpAddressUtils.GetCurrentIpAddress, and the OS name is inferred from substring matches on the
 * platform string, which is replaced by the user-agent string for Windows clients.
 */
using System.Web;

namespace Requestor.Application.Core.Utils
{
    public static class ClientInformation
    {
        public static void GetInformationFrom(out string osName, out string browser, out string ip)
        {
            browser = null;
            osName = null;
            ip = null;   
               
            // A request without a Referer header also exits here, so a direct navigation leaves
            // all three outputs null.
            if (HttpContext.Current == null || HttpContext.Current.Request == null || HttpContext.Current.Request.Browser == null || HttpContext.Current.Request.UrlReferrer == null)
            {
                return;
            }

            ip = IpAddressUtils.GetCurrentIpAddress();
            // This default stays when none of the checks below matches.
            osName = "Unknown OS";
            string platform = HttpContext.Current.Request.Browser.Platform;   
            // The platform string is swapped for the full UserAgent only in this branch, so the NT
            // version tokens are searched there. "Windows" stays when no token matches.
            if (platform.IndexOf("Win") != -1)   
            {
                platform = HttpContext.Current.Request.UserAgent;
                osName = "Windows";
                if (platform.IndexOf("Windows NT 6.3") != -1)   
                {   
                    osName = "Windows 8.1";  
                }   
                else if(platform.IndexOf("Windows NT 6.2") != -1) 
                {
                    osName = "Windows 8";  
                }
                else if(platform.IndexOf("Windows NT 6.1") != -1)  
                {
                    osName = "Windows 7";  
                }
                else if(platform.IndexOf("Windows NT 6.0") != -1) 
                {
                    osName = "Windows Vista"; 
                }
                else if(platform.IndexOf("Windows NT 5.2") != -1) 
                {
                    osName = "Windows Server 2003; Windows XP x64 Edition"; 
                }
                else if(platform.IndexOf("Windows NT 5.1") != -1) 
                {
                    osName = "Windows XP"; 
                }
                else if(platform.IndexOf("Windows NT 5.01") != -1) 
                {
                    osName = "Windows 2000 (SP1)"; 
                }
                else if(platform.IndexOf("Windows NT 5.0") != -1) 
                {
                    osName = "Windows 2000";  
                }
                else if(platform.IndexOf("Windows NT 4.0") != -1) 
                {
                    osName = "Microsoft Windows NT 4.0";  
                }
                else if(platform.IndexOf("Windows 98; Win 9x 4.90") != -1) 
                {
                    osName = "Windows Me"; 
                }
                else if(platform.IndexOf("Windows 98") != -1) 
                {
                    osName = "Windows 98"; 
                }
            }
            // These are separate ifs, not else-ifs, and they test whatever string platform now
            // holds. A later match overwrites an earlier one, so a string containing both "X11"
            // and "Linux" ends as "Linux".
            if(platform.IndexOf("Mac") != -1)   
            {
                osName = "MacOS"; 
            }   
            if(platform.IndexOf("X11") != -1)   
            {
                osName = "UNIX"; 
            }   
            if(platform.IndexOf("Linux") != -1)   
            {
                osName = "Linux"; 
            }
            // The name "InternetExplorer" is rewritten with a space. Any other browser name is
            // used as reported, and the version is appended in parentheses.
            if (HttpContext.Current.Request.Browser.Browser == "InternetExplorer")
                browser = "Internet Explorer (" + HttpContext.Current.Request.Browser.Version + ")";
            else
                browser = HttpContext.Current.Request.Browser.Browser + " (" + HttpContext.Current.Request.Browser.Version + ")";
        }
    }
}
