/*
 * Computes the UTC offset in effect at the "until" moment, from the signed-in user's time zone, or
 * from the configured default zone when there is no user or the user has none.
 */
using System;
using System.Web;
using System.Web.Mvc;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Users;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Controllers;
using RequestorWebMVC.Models.Attributes;

namespace RequestorWebMVC.Areas.Reports.Controllers
{
    public partial class CustomController : Controller
    {
		private TimeSpan GetOffsetForUntil(DateTime until)
		{
			// The offset is looked up for the given date rather than today, so a seasonal shift
			// such as daylight saving can yield different offsets for different dates.
			return (MembershipR.GetUser()?.TimeZone ?? RequestorConfig.loadedConfig.DefaultTimeZone).GetUtcOffset(until); 
		}
	}
}
