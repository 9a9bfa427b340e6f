/*
 * Three access modes numbered 1 to 3; an unset field of this type holds 0, which matches none of
 * them.
 */
using Requestor.Domain.Model;
using System.Web;
using System.Web.Mvc;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Web.Helpers;

namespace RequestorWebMVC.Models.Administration
{
    public enum RequestorModuleAccessType
    {
        Administrator = 1,
        Operators = 2,
        Individualy = 3,
    }

}
