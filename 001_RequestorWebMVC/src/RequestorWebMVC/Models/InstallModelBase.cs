/*
 * Holds the error state shared by install models. Error starts false and ErrorMessage starts null;
 * as public fields, neither is bound by the default MVC model binder.
 */
using System.Net.Mail;
using Requestor.Application.Core.Config;
using Requestor.Domain.Model;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using System.Data.SqlClient;
using System.Security.Principal;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Base for models in /Install/* views
    /// </summary>
    public abstract class InstallModelBase
    {
        public bool Error = false;
        public string ErrorMessage;
    }
}
