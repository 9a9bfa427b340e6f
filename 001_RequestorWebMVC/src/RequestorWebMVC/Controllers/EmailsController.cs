/*
 * Gives administrators web actions that send the queued emails, receive mail from the mailboxes,
 * or send one test email. Each action notes the UTC start time, calls EmailCore, and puts a result
 * message and the elapsed time into ViewBag for its view.
 */
using Requestor.Application.Core.Emails;
using RequestorWebMVC.Models.Attributes;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace RequestorWebMVC.Controllers
{
    public class EmailsController : Controller
    {
        public EmailsController() 
        {
        }

        [ExtendedAuthorize(Roles = "Administrator")]
        public ActionResult SendQueue()
        {
            DateTime t0 = DateTime.UtcNow;

            ViewBag.Message = EmailCore.SendEmailQueue();

            // The TimeSpan is concatenated using its default format, so the view shows something
            // like "Duration: 00:00:01.2345678".
            ViewBag.Duration = "Duration: "+ (DateTime.UtcNow - t0);

            return View();
        }

        [ExtendedAuthorize(Roles = "Administrator")]
        public ActionResult Receive()
        {
            DateTime t0 = DateTime.UtcNow;

            ViewBag.Message = EmailCore.ReceiveFromMailboxes(); 

            ViewBag.Duration = "Duration: " + (DateTime.UtcNow - t0);

            return View();
        }

        [ExtendedAuthorize(Roles = "Administrator")]
        public ActionResult SendTestEmail(string id)
        {
            DateTime t0 = DateTime.UtcNow;

            // The id route value is used as the recipient address; with no id, a usage hint is
            // shown instead.
            if (!string.IsNullOrEmpty(id))
            {
                try
                {
                    string message;
                    Email em = new Email();
                    em.To = new EmailTo[] { new EmailTo { EmailAddress = id } };
                    em.Subject = "Test from RQ SendTestEmail ";
                    em.Body = "Test odeslání emailu.";

                    // The out message is not copied to ViewBag, so a successful send leaves
                    // Message unset.
                    EmailCore.SendEmail(out message, em, null, true, false);
                }
                catch(Exception eee)
                {
                    // The exception is caught, so the view still renders with the error text and
                    // the duration.
                    ViewBag.Message = "ERROR: "+ eee.Message;
                }
            }
            else
            {
                ViewBag.Message = "Type email as url id parameter.";
            }

            ViewBag.Duration = "Duration: " + (DateTime.UtcNow - t0);

            return View();
        }
    }
}
