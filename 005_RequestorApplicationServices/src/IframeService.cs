/*
 * Manages the stored list of embeddable frames and builds the concrete frame URLs shown for a
 * ticket. Create, update, delete, activate and reorder all change entities through the iframe
 * repository and then call SaveChanges once on the shared unit of work. Display order is the
 * integer Index: Insert appends after the current maximum, and SortIframes rewrites Index from a
 * caller-supplied id order. GetIframes filters frames by area, active flag and operator
 * visibility, then fills {{...}} placeholders from the ticket, its submitter, solver and customer,
 * and the current user. Numbered field placeholders are resolved through GetUserFieldValue and
 * GetCustomerFieldValue, which load the field definition by id and pick the matching property or
 * custom value.
 */
using LinqKit;
using Microsoft.AspNet.Identity;
using Requestor.Application.Interfaces;
using Requestor.Application.Core.Users;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Requestor.Domain.Enumerations;
using Ticket = Requestor.Domain.Model.Entities.Ticket;

namespace Requestor.Application.Services
{
    public class IframeService : IIframeService
    {
        /// <summary>
        /// Writes made through the repositories below are followed by a SaveChanges call on this
        /// unit of work in every mutating method.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        private readonly IIframeRepository _iframeRepository;
        private readonly ICustomerFieldRepository _customerFieldRepository;
        private readonly IUserFieldRepository _userFieldRepository;

        public IframeService(IUnitOfWork unitOfWork, IIframeRepository iframeRepository,
            ICustomerFieldRepository customerFieldRepository, IUserFieldRepository userFieldRepository)
        {
            _unitOfWork = unitOfWork;
            _iframeRepository = iframeRepository;
            _customerFieldRepository = customerFieldRepository;
            _userFieldRepository = userFieldRepository;
        }

        /// <summary>
        /// Returns every frame, including inactive and operator-only ones, in ascending Index
        /// order, the same order that SortIframes expects its id list to describe.
        /// </summary>
        public List<Iframe> GetAllSorted()
        {
            return _iframeRepository.Query().OrderBy(x => x.Index).ToList();
        }

        public Iframe Get(int id)
        {
            return _iframeRepository.Get(id);
        }

        public int Insert(string name, string url, bool active, bool collapsed, bool operatorsOnly, int height, IframeAreaEnum area)
        {
            // The new Index is one past the current maximum. Casting to int? makes Max return null
            // on an empty table, so the first frame gets (-1)+1 = 0; with existing indexes 0..4
            // the new frame gets 5.
            Iframe newRecord = new Iframe
            {
                Name = name,
                Url = url,
                Active = active,
                Collapsed = collapsed,
                OperatorsOnly = operatorsOnly,
                Height = height,
                IframeArea = area,
                Index = (_iframeRepository.Query().Max(x => (int?)x.Index) ?? -1) + 1
            };
            _iframeRepository.Insert(newRecord);
            _unitOfWork.SaveChanges();
            // The Id is read only after SaveChanges has run.
            return newRecord.Id;
        }

        /// <summary>
        /// Overwrites every editable property but leaves Index untouched, so position changes go
        /// only through SortIframes. The id must exist, because the loaded record is used without a
        /// null check.
        /// </summary>
        public void Update(int id, string name, string url, bool active, bool collapsed, bool operatorsOnly, int height, IframeAreaEnum area)
        {
            Iframe record = _iframeRepository.Get(id);
            record.Name = name;
            record.Url = url;
            record.Active = active;
            record.Collapsed = collapsed;
            record.OperatorsOnly = operatorsOnly;
            record.Height = height;
            record.IframeArea = area;
            _iframeRepository.Update(record);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Remaining rows keep their Index values, so gaps can appear. Insert still appends after
        /// the maximum, and the next SortIframes renumbers the rows densely from 0.
        /// </summary>
        public void Delete(int id)
        {
            _iframeRepository.Delete(id);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Changes only the Active flag. Inactive frames are filtered out by GetIframes but still
        /// returned by GetAllSorted.
        /// </summary>
        public void Active(int id, bool active)
        {
            Iframe record = _iframeRepository.Get(id);
            record.Active = active;
            _iframeRepository.Update(record);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// ids is the desired display order of all frames, and each frame's position in it becomes
        /// its new Index. For example, rows Id 7 (Index 0) and Id 9 (Index 1) with ids [9, 7] get
        /// Index 1 for Id 7 and Index 0 for Id 9. A null list changes nothing.
        /// </summary>
        public void SortIframes(List<int> ids)
        {
            if (ids == null) return;
            
            // Holds the full entities, not just ids, so that their Index can be edited in place
            // and passed to Update.
            var oldIds = _iframeRepository.Query().OrderBy(x => x.Index).ToList();
            
            // Only the lengths are compared, and the exception is thrown before any row is
            // touched. IndexOf returns the first position of an id, or -1 when a row's Id does not
            // appear in ids, and that value is stored as the row's Index.
            if ( oldIds.Count() != ids.Count )
            {
                throw new Exception("SortIframes() The lengths of arrays doesn't match.");
            }
            
            for (int i = 0; i < oldIds.Count(); i++)
            {
                // Only rows whose Index changes are marked for update; one SaveChanges at the
                // end writes them all together.
                int newIndex = ids.IndexOf( oldIds[i].Id );
                if (oldIds[i].Index != newIndex)
                {
                    oldIds[i].Index = newIndex;
                    _iframeRepository.Update( oldIds[i] );
                }
            }
            
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Returns active frames of the given area in Index order, each paired with its URL after
        /// placeholder substitution. Only the TicketView area with a non-null ticket is handled;
        /// any other combination throws NotImplementedException.
        /// </summary>
        public List<IframeResult> GetIframes(IframeAreaEnum area, string userProviderKey, bool isOperator, string userFullname, LanguageEnum language, Ticket ticket = null)
        {
            var query = _iframeRepository.Query().Where( x => x.IframeArea==area && x.Active );
            // Non-operators never see frames flagged OperatorsOnly, while operators see both
            // kinds.
            if (!isOperator)
            {
                query = query.Where(x => x.OperatorsOnly==false);
            }
            query = query.OrderBy(x => x.Index);

            List<IframeResult> result = new List<IframeResult>();


            if (area == IframeAreaEnum.TicketView && ticket != null)
            {
                // Materialises the filtered, ordered query once, so the URL building below runs
                // over loaded entities in display order.
                foreach (var element in query.ToList())
                {
                    // string.Replace matches literally and case-sensitively, so a placeholder must
                    // appear exactly in upper case. Text values are passed through
                    // HttpUtility.UrlEncode, so a space becomes '+'. A null value encodes to null,
                    // and Replace with null removes the placeholder. TICKET_ID is an integer and
                    // is inserted without encoding.
                    var urlAdjusted = element.Url;
                    urlAdjusted = urlAdjusted.Replace("{{TICKET_ID}}", ticket.Id.ToString());
                    urlAdjusted = urlAdjusted.Replace("{{TICKET_REF}}", HttpUtility.UrlEncode(ticket.TicketREF));
                    urlAdjusted = urlAdjusted.Replace("{{TICKET_SUBJECT}}", HttpUtility.UrlEncode(ticket.Subject));
                    urlAdjusted = urlAdjusted.Replace("{{SUBMITTER_ID}}", HttpUtility.UrlEncode(ticket.SubmitterKey));
                    urlAdjusted = urlAdjusted.Replace("{{SUBMITTER_FULLNAME}}", HttpUtility.UrlEncode(ticket.SubmitterFullName));
                    urlAdjusted = urlAdjusted.Replace("{{SOLVER_ID}}", HttpUtility.UrlEncode(ticket.SolverKey));
                    urlAdjusted = urlAdjusted.Replace("{{SOLVER_FULLNAME}}", HttpUtility.UrlEncode(ticket.SolverFullName));
                   
                    // When the ticket has no Submitter, the SUBMITTER_EMAIL, SUBMITTER_PHONE and
                    // SUBMITTER_FIELD_n placeholders stay in the URL unchanged. SUBMITTER_ID and
                    // SUBMITTER_FULLNAME above come from the ticket itself and are replaced either
                    // way.
                    if (ticket.Submitter != null)
                    {
                        urlAdjusted = urlAdjusted.Replace("{{SUBMITTER_EMAIL}}", HttpUtility.UrlEncode(ticket.Submitter.Email));
                        
                        // Uses the submitter's phone with the lowest Index, or null when there are
                        // no phones.
                        var phone = ticket.Submitter.Phones.OrderBy(x => x.Index).FirstOrDefault()?.Phone;

                        urlAdjusted = urlAdjusted.Replace("{{SUBMITTER_PHONE}}", HttpUtility.UrlEncode(phone));

                        // The braces are taken literally because they do not form a valid
                        // quantifier. In the evaluator, the digits between the prefix and the
                        // closing braces give the user field id: for "{{SUBMITTER_FIELD_42}}" (22
                        // chars) the prefix is 18 chars, so Substring(18, 22-18-2) yields "42". A
                        // digit run too large for int makes int.Parse throw.
                        var regEx = new Regex("{{SUBMITTER_FIELD_[0-9]+}}");
                        urlAdjusted = regEx.Replace(urlAdjusted,x =>
                        {
                            int length = "{{SUBMITTER_FIELD_".Length;
                            int id = int.Parse(x.Value.Substring(length, x.Value.Length - length - 2));
                            return HttpUtility.UrlEncode(GetUserFieldValue(ticket.Submitter, id));
                        });
                    }
                    
                    // Uses the same substitution scheme as the submitter block, applied to the
                    // solver. The SOLVER_* placeholders that depend on the Solver entity stay
                    // unreplaced when Solver is null.
                    if (ticket.Solver != null)
                    {
                        urlAdjusted = urlAdjusted.Replace("{{SOLVER_EMAIL}}", HttpUtility.UrlEncode(ticket.Solver.Email));
                        
                        var phone = ticket.Solver.Phones.OrderBy(x => x.Index).FirstOrDefault()?.Phone;

                        urlAdjusted = urlAdjusted.Replace("{{SOLVER_PHONE}}", HttpUtility.UrlEncode(phone));

                        var regEx = new Regex("{{SOLVER_FIELD_[0-9]+}}");
                        urlAdjusted = regEx.Replace(urlAdjusted,x =>
                        {
                            int length = "{{SOLVER_FIELD_".Length;
                            int id = int.Parse(x.Value.Substring(length, x.Value.Length - length - 2));
                            return HttpUtility.UrlEncode(GetUserFieldValue(ticket.Solver, id));
                        });
                    }

                    // COMPANY_ID is a plain integer and is not encoded. COMPANY_FIELD_n ids are
                    // extracted as in the submitter example and resolved against the ticket's
                    // customer.
                    if (ticket.Customer != null)
                    {
                        urlAdjusted = urlAdjusted.Replace("{{COMPANY_ID}}", ticket.Customer.Id.ToString());
                        urlAdjusted = urlAdjusted.Replace("{{COMPANY_NAME}}", HttpUtility.UrlEncode(ticket.Customer.Name.ToString()));

                        var regEx = new Regex("{{COMPANY_FIELD_[0-9]+}}");
                        urlAdjusted = regEx.Replace(urlAdjusted,x =>
                        {
                            int length = "{{COMPANY_FIELD_".Length;
                            int id = int.Parse(x.Value.Substring(length, x.Value.Length - length - 2));
                            return HttpUtility.UrlEncode(GetCustomerFieldValue(ticket.Customer, id));
                        });
                    }
                    
                    // Current-user placeholders are replaced for every frame, whatever the
                    // ticket's parties. USER_LANGUAGE is the enum member name and is not encoded.
                    urlAdjusted = urlAdjusted.Replace("{{USER_ID}}", HttpUtility.UrlEncode(userProviderKey));
                    urlAdjusted = urlAdjusted.Replace("{{USER_FULLNAME}}", HttpUtility.UrlEncode(userFullname));
                    urlAdjusted = urlAdjusted.Replace("{{USER_LANGUAGE}}", language.ToString());

                    // ReplacedUrlEncoded holds the fully substituted URL, while Iframe keeps the
                    // stored template in element.Url unchanged.
                    result.Add( new IframeResult{ Iframe = element, ReplacedUrlEncoded = urlAdjusted } );
                }
            }
            else
            {
                throw new NotImplementedException();
            }
            
            return result;
        }

        /// <summary>
        /// Loads the user field definition by id and turns the matching part of the user into a
        /// string. An unknown field id, or a value that is absent, yields null.
        /// </summary>
        private string GetUserFieldValue(User user, int userFieldId)
        {
            var userField = _userFieldRepository.Get( userFieldId );
            string result = null;

            if (userField != null)
            {
                switch (userField.FieldType)
                {
                    case UserFieldTypeEnum.FirstName:
                        result = user.UserDetail?.FirstName;
                        break;
                    case UserFieldTypeEnum.LastName:
                        result = user.UserDetail?.LastName;
                        break;
                    case UserFieldTypeEnum.DisplayName:
                        result = user.UserDetail?.DisplayName;
                        break;
                    case UserFieldTypeEnum.NoteBesideName:
                        result = user.UserDetail?.NoteBesideName;
                        break;
                    case UserFieldTypeEnum.Phone:
                        // Joins all phones in Index order with ';', for example "111;222". A user
                        // without phones gives an empty string rather than null.
                        result = string.Join( ";" , user.Phones.OrderBy(x => x.Index).Select(x => x.Phone) );
                        break;
                    case UserFieldTypeEnum.Email:
                        // The primary email comes first. Union drops duplicates, so primary "a@x"
                        // with secondary ["a@x", "b@x"] gives "a@x;b@x".
                        result = string.Join( ";", new [] {user.Email}.Union( user.SecondaryEmails.Select(x => x.Email) ) );
                        break;
                    case UserFieldTypeEnum.AdditionalInformation:
                        result = user.UserDetail?.AdditionalInformation;
                        break;
                    case UserFieldTypeEnum.Language:
                        // If UserDetail is null the whole expression is null; otherwise it is the
                        // language enum member name.
                        result = user.UserDetail?.Language.ToString();
                        break;
                    case UserFieldTypeEnum.TimeZone:
                        result = user.UserDetail?.TimeZoneValue;
                        break;
                    case UserFieldTypeEnum.UserName:
                        result = user.UserName;
                        break;
                    case UserFieldTypeEnum.Role:
                    {
                        // The role comes from the membership lookup by the user's Id. A user with
                        // no membership record, or no highest role, yields null.
                        MembershipUserR membershipUser = MembershipR.GetUserByUserProviderKey(user.Id);
                        
                        if (membershipUser != null)
                        {
                            result = membershipUser.HighestRole?.ToString();
                        }
                        break;
                    }
                    case UserFieldTypeEnum.Custom:
                    {
                        // Custom fields read the user's stored value row for this field id. A user
                        // who never filled the field yields null.
                        var fieldData = user.UserFieldData.Where( x => x.UserFieldId == userFieldId ).FirstOrDefault();
                        
                        if (fieldData != null)
                        {
                            switch (userField.CustomFieldType)
                            {
                                // All text-like custom types store their content in TextBoxValue.
                                case CustomFieldTypeEnum.Textbox:
                                case CustomFieldTypeEnum.MultiLine:
                                case CustomFieldTypeEnum.Url:
                                case CustomFieldTypeEnum.Street:
                                case CustomFieldTypeEnum.City:
                                case CustomFieldTypeEnum.ZIP:
                                    result = fieldData.TextBoxValue;
                                    break;
                                case CustomFieldTypeEnum.Numeric:
                                    result = fieldData.LongValue?.ToString();
                                    break;
                                case CustomFieldTypeEnum.Decimal:
                                    // Invariant culture keeps '.' as the decimal separator, so 2.5
                                    // becomes "2.5" whatever the server culture.
                                    result = fieldData.DoubleValue?.ToString(System.Globalization.CultureInfo.InvariantCulture);
                                    break;
                                case CustomFieldTypeEnum.CheckBox:
                                    // A bool renders as "True" or "False".
                                    result = fieldData.CheckBoxValue?.ToString();
                                    break;
                                case CustomFieldTypeEnum.Date:
                                    // The "o" format is the ISO 8601 round-trip pattern, including
                                    // fractional seconds and offset information.
                                    result = fieldData.DateValue?.ToString("o");
                                    break;
                                case CustomFieldTypeEnum.DropDown:
                                case CustomFieldTypeEnum.Country:
                                case CustomFieldTypeEnum.CustomEntity2:
                                    // Item-based types return the title of the selected item, not
                                    // its id.
                                    result = fieldData.UserFieldItem?.Title;
                                    break;
                                default:
                                    // Debug.Assert only fires in debug builds; in release an
                                    // unhandled type silently yields null.
                                    Debug.Assert( false );
                                    break;
                            }
                        }
                        break;
                    }
                    default:
                        Debug.Assert( false );
                        break;
                }
            }
            return result;
        }
        
        /// <summary>
        /// Mirrors GetUserFieldValue for customers: it loads the definition by id, picks the
        /// matching customer property, or reads the custom value row. Null is returned for an
        /// unknown field id.
        /// </summary>
        private string GetCustomerFieldValue(Customer customer, int customerFieldId)
        {
            var customerField = _customerFieldRepository.Get(customerFieldId);
            string result = null;

            if (customerField != null)
            {
                switch (customerField.FieldType)
                {
                    case CustomerFieldTypeEnum.Name:
                        result = customer.Name;
                        break;
                    case CustomerFieldTypeEnum.Phone:
                        // Phones and emails are joined with ';' in Index order, while domains and
                        // tags below follow collection order. An empty collection gives an empty
                        // string.
                        result = string.Join(";", customer.Phones.OrderBy( x => x.Index ).Select( x => x.Phone ) );
                        break;
                    case CustomerFieldTypeEnum.Email:
                        result = string.Join(";", customer.Emails.OrderBy( x => x.Index ).Select( x => x.Email ) );
                        break;
                    case CustomerFieldTypeEnum.Domain:
                        result = string.Join(";", customer.EmailDomains.Select( x => x.Domain ) );
                        break;
                    case CustomerFieldTypeEnum.Tags:
                        result = string.Join(";", customer.CustomerTags.Select( x => x.Tag.Name ) );
                        break;
                    case CustomerFieldTypeEnum.TimeZone:
                        result = customer.TimeZoneValue;
                        break;
                    case CustomerFieldTypeEnum.Www:
                        result = customer.Web;
                        break;
                    // Country has no mapping here, so this case always returns null.
                    case CustomerFieldTypeEnum.Country:
                        break;
                    case CustomerFieldTypeEnum.StreetNumber:
                        result = customer.StreetNo;
                        break;
                    case CustomerFieldTypeEnum.City:
                        result = customer.City;
                        break;
                    case CustomerFieldTypeEnum.PostalCode:
                        result = customer.PostalCode;
                        break;
                    case CustomerFieldTypeEnum.CountryCode:
                        result = customer.CountryCode;
                        break;
                    case CustomerFieldTypeEnum.Description:
                        result = customer.Description;
                        break;
                    case CustomerFieldTypeEnum.Custom:
                        // Looks up the customer's stored value for this custom field. If none
                        // exists the result stays null.
                        var fieldData = customer.CustomerFieldData.Where( x => x.CustomerFieldId == customerFieldId ).FirstOrDefault();
                        
                        if (fieldData != null)
                        {
                            switch (customerField.CustomFieldType)
                            {
                                case CustomFieldTypeEnum.Textbox:
                                case CustomFieldTypeEnum.MultiLine:
                                case CustomFieldTypeEnum.Url:
                                case CustomFieldTypeEnum.Street:
                                case CustomFieldTypeEnum.City:
                                case CustomFieldTypeEnum.ZIP:
                                    result = fieldData.TextBoxValue;
                                    break;
                                case CustomFieldTypeEnum.Numeric:
                                    result = fieldData.LongValue?.ToString();
                                    break;
                                case CustomFieldTypeEnum.Decimal:
                                    result = fieldData.DoubleValue?.ToString(System.Globalization.CultureInfo.InvariantCulture);
                                    break;
                                case CustomFieldTypeEnum.CheckBox:
                                    result = fieldData.CheckBoxValue?.ToString();
                                    break;
                                case CustomFieldTypeEnum.Date:
                                    result = fieldData.DateValue?.ToString("o");
                                    break;
                                // Among item-based types only DropDown is handled for customers,
                                // so Country and CustomEntity2 reach the default branch.
                                case CustomFieldTypeEnum.DropDown:
                                    result = fieldData.CustomerFieldItem?.Title;
                                    break;
                                default:
                                    Debug.Assert( false );
                                    break;
                            }
                        }
                        
                        break;
                    default:
                        // An unhandled field type asserts in debug builds and returns null in
                        // release.
                        Debug.Assert( false );
                        break;
                }
            }
            
            return result;
        }
    }
}
