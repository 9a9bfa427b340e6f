/*
 * Serves custom forms, their fields and dropdown items over Web API, and lets administrators
 * bulk-import dropdown items. Each read action loads an entity through the custom form service,
 * turns a null result into an error response, and maps the entity into result objects whose fields
 * and items are sorted by Index. The ticket action first loads the ticket through the ticket
 * service using the caller's key and role flags. It then asks the form service for the forms that
 * match the ticket's service, category items, type and user.
 */
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using RequestorApiDataStructures.Posts;
using RequestorApiDataStructures.Results;
using RequestorWebMVC.Models.Attributes;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Http;
using System.Web.Http.Cors;
using System.Web.Http.Description;

namespace RequestorWebMVC.Controllers.API
{
    /// <summary>
    /// The attribute covers every action here; the import action also checks IsAdministrator
    /// itself.
    /// </summary>
    [ExtendedApiAuthorize]
    public class CustomFormsController : BaseApiController
    {
        /// <summary>
        /// Both services are resolved in field initializers, so each controller instance takes them
        /// from the container when it is constructed, not through constructor parameters.
        /// </summary>
        private readonly ICustomFormService _customFormService = Requestor.IoC.IoCWorker.Resolve<ICustomFormService>();
        private readonly ITicketService _ticketService = Requestor.IoC.IoCWorker.Resolve<ITicketService>();

        [HttpGet]
        [ResponseType(typeof(GetCustomFormFieldResult))]
        public IHttpActionResult GetCustomFormField(int id)
        {
            // A missing field produces 400 BadRequest rather than 404, unlike the ticket lookup
            // further down.
            CustomFormField field = _customFormService.GetCustomFormField(id);

            if (field == null)
            {
                return BadRequest("The field does not exist.");
            }

            // Items are sorted by Index ascending, so items with Index 3, 1 and 2 come back as 1,
            // 2, 3; OrderBy is stable, so items with equal Index keep the order the collection
            // yields them.
            GetCustomFormFieldResult result = new GetCustomFormFieldResult
            {
                Description = field.Description,
                Id = field.Id,
                Required = field.Required,
                Title = field.Title,
                Type = field.Type,
                AddPleaseSelect = field.AddPleaseSelect,
                Items = field.CustomFormFieldItems.OrderBy(x => x.Index).Select(sl => new GetCustomFormFieldItemResult()
                {
                    DefaultValueBoolean = sl.DefaultValueBoolean,
                    Disabled = sl.Disabled,
                    Id = sl.Id,
                    Index = sl.Index,
                    Title = sl.Title
                }).ToList(),
            };

            return Ok(result);
        }

        [HttpGet]
        [ResponseType(typeof(GetCustomFormResult))]
        public IHttpActionResult GetCustomForm(int id)
        {
            CustomForm form = _customFormService.GetCustomForm(id);

            if (form == null)
            {
                // The message includes the requested id so the caller can see which form was not
                // found.
                return BadRequest($"The custom form with Id {id} does not exist.");
            }

            // The mapping has two levels: fields are ordered by Index, and each field's items are
            // ordered by Index within that field. A disabled form is still returned, with Disabled
            // set.
            GetCustomFormResult result = new GetCustomFormResult
            {
                Description = form.Description,
                Disabled = form.Disabled,
                Id = form.Id,
                Name = form.Name,
                CustomLayout = form.CustomLayout,
                LayoutTemplate = form.LayoutTemplate,
                Fields = form.CustomFormFields.OrderBy(x => x.Index).Select(sl => new GetCustomFormFieldResult()
                {
                    AddPleaseSelect = sl.AddPleaseSelect,
                    Description = sl.Description,
                    Id = sl.Id,
                    Required = sl.Required,
                    Title = sl.Title,
                    Type = sl.Type,
                    Items = sl.CustomFormFieldItems.OrderBy(x => x.Index).Select(sl2 => new GetCustomFormFieldItemResult()
                        {
                            DefaultValueBoolean = sl2.DefaultValueBoolean,
                            Disabled = sl2.Disabled,
                            Id = sl2.Id,
                            Index = sl2.Index,
                            Title = sl2.Title
                        }).ToList(),
                }).ToList(),
            };

            return Ok(result);
        }

        [HttpPost]
        public IHttpActionResult ImportCustomFormFieldItems(ImportCustomFormFieldItemsPost data)
        {
            // The role check runs before any lookup, so a non-administrator gets 400 whether or
            // not the field exists.
            MembershipUserR user = GetUser();

            if (!user.IsAdministrator)
            {
                return BadRequest("You can not do this import");
            }

            CustomFormField field = _customFormService.GetCustomFormField(data.CustomFormFieldId);

            if (field == null)
            {
                return BadRequest("The custom form field does not exist");
            }

            // Only DropDown fields accept imported items; any other field type is rejected with
            // 400.
            if (field.Type != CustomFieldTypeEnum.DropDown)
            {
                return BadRequest("The custom form field has wrong type");
            }

            // Only each posted item's Text is forwarded, as a list in the posted order; how
            // existing or repeated entries are handled is left to the service.
            _customFormService.CustomFormFieldItemsImport(data.CustomFormFieldId, data.Items.Select(sl => sl.Text).ToList());

            return Ok();
        }

        [HttpGet]
        [ResponseType(typeof(List<GetCustomFormResult>))]
        public IHttpActionResult GetCustomFormsForTicket(int id)
        {
            MembershipUserR u = GetUser();

            // The caller's provider key and operator flags are passed along with the id, and a
            // null ticket yields 404 NotFound.
            Ticket ticket = _ticketService.GetTicket(id, u.UserProviderKey, u.IsOperator, u.IsSuperOperator);

            if (ticket == null)
            {
                return NotFound();
            }

            // A ticket with no service gets 200 OK with an empty body rather than an empty list,
            // so clients must handle both shapes.
            if (!ticket.ServiceId.HasValue)
            {
                return Ok();
            }

            // Category item ids are wrapped as nullable ints to match the service's list
            // parameter.
            List<CustomForm> forms = _customFormService.GetCustomFormsForService(ticket.ServiceId.Value, ticket.CategoryItems.Select(sl => new int?(sl.Id)).ToList(), ticket.TicketType, u.UserProviderKey);

            // Each form gets the same projection as in GetCustomForm; the forms keep the order the
            // service returned them in.
            return Ok(forms.Select(cf => new GetCustomFormResult()
            {
                Description = cf.Description,
                Disabled = cf.Disabled,
                Id = cf.Id,
                Name = cf.Name,
                CustomLayout = cf.CustomLayout,
                LayoutTemplate = cf.LayoutTemplate,
                Fields = cf.CustomFormFields.OrderBy(x => x.Index).Select(sl => new GetCustomFormFieldResult()
                {
                    AddPleaseSelect = sl.AddPleaseSelect,
                    Description = sl.Description,
                    Id = sl.Id,
                    Required = sl.Required,
                    Title = sl.Title,
                    Type = sl.Type,
                    Items = sl.CustomFormFieldItems.OrderBy(x => x.Index).Select(sl2 => new GetCustomFormFieldItemResult()
                    {
                        DefaultValueBoolean = sl2.DefaultValueBoolean,
                        Disabled = sl2.Disabled,
                        Id = sl2.Id,
                        Index = sl2.Index,
                        Title = sl2.Title
                    }).ToList(),
                }).ToList(),
            }));
        }
    }
}
