/*
 * Web API endpoint that reports the running application version together with the API contract
 * version, wrapped in a VersionResult.
 */
using System;
using System.Web;
using System.DirectoryServices.AccountManagement;
using System.DirectoryServices;
using System.Web.Http;
using System.Collections.Concurrent;
using Requestor.IoC;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using Requestor.Application.Interfaces;
using Requestor.Application.Core;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Config;
using System.Web.Http.Description;
using System.Data.Entity;
using Requestor.Application.Security;
using Requestor.Domain.Enumerations;
using RequestorLicense;
using Requestor.Application.Core.Services;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Extensions;

namespace RequestorWebMVC.Controllers.API
{
    public class RequestorController : BaseApiController
    {
        /// <summary>
        /// Fixed at Major 12, Minor 0, with one static instance returned by every Version call.
        /// </summary>
        public static readonly ApiVersion API_VERSION = new ApiVersion { Major = 12, Minor = 0 };

        [HttpGet]
        [ResponseType(typeof(VersionResult))]
        public IHttpActionResult Version()
        {
            // Combines the version read from App_Start.Version._Current with the constant API
            // version and returns both in a 200 OK response.
            return Ok(new VersionResult
            {
                RequestorVersion = App_Start.Version._Current.GetVersion(),
                ApiVersion = API_VERSION
            });
        }
    }

    /// <summary>
    /// Response body of Version, in which ApiVersion nests as an object holding Major and Minor.
    /// </summary>
    public class VersionResult
    {
        public string RequestorVersion { get; set; }
        public ApiVersion ApiVersion { get; set; }
    }

    public class ApiVersion
    {
        public int Major { get; set; }
        public int Minor { get; set; }
    }
}
