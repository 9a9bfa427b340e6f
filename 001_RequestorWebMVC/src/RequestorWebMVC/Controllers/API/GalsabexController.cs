/*
 * Attaches package numbers to an existing ticket on behalf of an operator, but only when the
 * Galsabex integration is enabled in ExternalServicesConfig.
 */
using Requestor.Application.Core.Config;
using Requestor.Application.Interfaces;
using Requestor.IoC;
using RequestorApiDataStructures.Posts;
using RequestorWebMVC.Models.Attributes;
using System;
using System.Web.Http;

namespace RequestorWebMVC.Controllers.API
{
    [ExtendedApiAuthorize]
    public class GalsabexController : BaseApiController
    {
        private ITicketService _ticketService = IoCWorker.Resolve<ITicketService>();

        /// <summary>
        /// Adds GALSABEX packages numbers to Ticket
        /// </summary>
        /// <param name="galsabexPackagesPost">GALSABEX Packages numbers and the Ticket REF number</param>
        /// <returns>Ok message if ticket exists</returns>
        [HttpPost]
        public IHttpActionResult AddGalsabexPackagesToTicket(AddGalsabexPackagesPost galsabexPackagesPost)
        {
            // Checked before the user lookup, so a disabled integration rejects every caller the
            // same way.
            if (!ExternalServicesConfig.loadedConfig.Galsabex.Allow)
                return BadRequest("The method is not allowed.");

            var user = GetUser();

            if (!user.IsOperator)
                return BadRequest("Access denied.");

            Requestor.Domain.Model.Entities.Ticket ticket;
            try
            {
                // A failed lookup is returned as a bad request carrying the exception message, and
                // no package is added.
                ticket = _ticketService.GetTicket(galsabexPackagesPost.TicketREF);
            }
            catch (Exception ex)
            {
                return BadRequest(ex.Message);
            }

            // Each number is added with its own service call; an empty list still returns Ok.
            foreach (var galsabexPackageNumber in galsabexPackagesPost.GalsabexPackagesNumbers)
                _ticketService.AddGalsabexPackageToTicket(galsabexPackageNumber, ticket.Id);

            return Ok();
        }
    }
}
