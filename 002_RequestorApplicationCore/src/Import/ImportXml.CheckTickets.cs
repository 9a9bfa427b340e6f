/*
 * Checks imported tickets before they are imported, and imports the administration data, such as
 * customers, groups, users, services and knowledge-base entries, in a fixed order.
 * CheckDataIntegration_Tickets goes through every ticket and writes one error line per failing
 * ticket into a single exception. It also fills in or adjusts some ticket values as it goes.
 * GetMembershipUserRFromUserName resolves user names to membership users through a name cache held
 * by the class and reused across calls. ImportAdministrationStuff runs each import step in
 * sequence and turns the first failure into an error message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using HtmlAgilityPack;
using Requestor.Domain.Model.Enumerations;
using Requestor.Application.Core.Users;
using Newtonsoft.Json;
using Requestor.Domain.Model.OperationMessages;
using Newtonsoft.Json.Serialization;
using System.Data.Entity.Validation;
using Requestor.Domain.Enumerations;
using Requestor.Application.Security;

namespace Requestor.Application.Core.Import
{
	public partial class ImportXml
	{
		/// <summary>
		/// Checks every imported ticket against the enums, the other imported data and the
		/// database, and throws one exception listing the failures. Each ticket has its own try
		/// block, so the first failing check ends that ticket with one error line and the loop
		/// moves on to the next ticket. Besides checking, it sets a missing CreatedUTC to the
		/// current time and can change message timestamps, so it changes the tickets it checks.
		/// </summary>
		private void CheckDataIntegration_Tickets()
		{
			// Collects one line per failing ticket; these lines become the message of the final
			// exception.
			StringBuilder sb = new StringBuilder();
			int errorCount = 0;

			// A null ticket list passes with no checks and no exception.
			if (Tickets != null)
				foreach (ImportTicket ticket in Tickets)
				{
					try
					{
						// Type is required and must parse as a TicketTypeEnum; the parsed value
						// drives the type-specific rules further down.
						if (!Enum.TryParse(ticket.Type, out TicketTypeEnum ticketType))
							throw new Exception(string.Format("TicketTypeEnum {0} is not defined.", ticket.Type));
						if (ticket.SubType != null && !Enum.TryParse(ticket.SubType, out TicketSubTypeEnum ticketSubType))
							throw new Exception(string.Format("TicketSubTypeEnum {0} is not defined.", ticket.SubType));
						// A SubType is accepted only on Change tickets; on the other hand, the
						// switch below makes SubType required for Change.
						if (ticket.SubType != null && ticketType != TicketTypeEnum.Change)
							throw new Exception(string.Format("SubType is allowed to be defined only for the Type of Change."));
						// CreatedUTC is filled here first, so the later comparisons against
						// CreatedUTC (closed, deadline, track times) always compare against a
						// value.
						if (!ticket.CreatedUTC.HasValue)
							ticket.CreatedUTC = DateTime.UtcNow;
						else
						{
							TimeSpan timeDiff = DateTime.UtcNow - ticket.CreatedUTC.Value;
							// 18250 days is 50 × 365, so a CreatedUTC more than about 50 years
							// before now is rejected; a date in the future gives a negative
							// difference and passes.
							if (timeDiff.TotalDays > 18250)
								throw new Exception("ClosedUTC has wrong date (more than 50 years out).");
						}
						if (ticket.ClosedUTC.HasValue)
						{
							// Runs after CreatedUTC has been filled, so a ticket with no
							// CreatedUTC is compared against the current time.
							if (ticket.ClosedUTC.Value < ticket.CreatedUTC)
								throw new Exception(string.Format("ClosedUTC is less than CreatedUTC."));
						}
						// A named service may come from this import or from the database; the
						// database lookup only matches services whose IsDepartment flag is false.
						if (!string.IsNullOrWhiteSpace(ticket.ServiceName))
						{
							if (!ImportServiceExists(ticket.ServiceName))
							{
								if (!_serviceRepository.Query().Where(x => x.Name == ticket.ServiceName && !x.IsDepartment).Any())
									throw new Exception(string.Format("ServiceName \"{0}\" does not exist neither in the import nor in database.", ticket.ServiceName));
							}
						}
						else
						{
							// Only end-user tickets may leave ServiceName empty.
							if (ticketType != TicketTypeEnum.EndUserTicket)
								throw new Exception(string.Format("ServiceName is required if the ticket is not End-User Ticket."));
						}

						if (string.IsNullOrWhiteSpace(ticket.Subject))
							throw new Exception(string.Format("Subject is required."));
						if (string.IsNullOrWhiteSpace(ticket.FirstMessage))
							throw new Exception(string.Format("FirstMessage is required."));
						// At least one of the two reporter identifiers must be filled.
						if (string.IsNullOrWhiteSpace(ticket.ReportedByUserID) && string.IsNullOrWhiteSpace(ticket.ReportedByUserName))
							throw new Exception(string.Format("Nor ReportedByUserID or ReportedByUserName is required."));
						// An operator is required up front only for closed tickets that are not
						// end-user tickets. Open tickets are checked later against their state.
						if (string.IsNullOrWhiteSpace(ticket.OperatorUserID) && string.IsNullOrWhiteSpace(ticket.OperatorUserName) && ticket.ClosedUTC.HasValue && ticketType != TicketTypeEnum.EndUserTicket)
							throw new Exception(string.Format("Nor OperatorUserID or OperatorUserName is required if the ticket is closed and it is not End-User Ticket."));

						// These optional enum fields are checked only when present; a null value
						// passes here, but the type switch below may still require it.
						if (ticket.Source != null && !Enum.TryParse(ticket.Source, out TicketSourceEnum ticketSource))
							throw new Exception(string.Format("TicketSourceEnum {0} is not defined.", ticket.Source));
						if (ticket.Urgency != null && !Enum.TryParse(ticket.Urgency, out UrgencyEnum urgency))
							throw new Exception(string.Format("UrgencyEnum {0} is not defined.", ticket.Urgency));
						if (ticket.Impact != null && !Enum.TryParse(ticket.Impact, out ImpactEnum impact))
							throw new Exception(string.Format("ImpactEnum {0} is not defined.", ticket.Impact));
						if (ticket.ChangeRiskProbability != null &&
							!Enum.TryParse(ticket.ChangeRiskProbability, out ProbabilityEnum probabilityEnum))
							throw new Exception(string.Format("ProbabilityEnum {0} is not defined.", ticket.ChangeRiskProbability));
						if (ticket.ChangeRiskImpact != null &&
							!Enum.TryParse(ticket.ChangeRiskImpact, out ImpactEnum changeImpactEnum))
							throw new Exception(string.Format("ImpactEnum {0} is not defined.", ticket.ChangeRiskImpact));
						// A given mailbox login must match an existing service mailbox in the
						// database.
						if (ticket.ServiceMailboxLogin != null)
						{
							if (!_serviceMailboxRepository.Query().Any(x => x.Login == ticket.ServiceMailboxLogin))
								throw new Exception(string.Format("ServiceMailboxLogin {0} does not exist.", ticket.ServiceMailboxLogin));
						}

						if (ticket.ManualDeadlineUTC.HasValue)
						{
							if (ticket.ManualDeadlineUTC.Value < ticket.CreatedUTC)
								throw new Exception(string.Format("ManualDeadlineUTC is less than CreatedUTC."));
						}
						// A customer name must match exactly one customer in the database; zero or
						// several matches both fail.
						if (!string.IsNullOrWhiteSpace(ticket.CustomerName))
						{
							var customers = _customerRepository.Query().Where(x => x.Name == ticket.CustomerName).ToList();
							if (customers.Count() == 0)
								throw new Exception(string.Format("CustomerName \"{0}\" does not exist.", ticket.CustomerName));
							if (customers.Count() > 1)
								throw new Exception(string.Format("CustomerName \"{0}\" is ambiguous.", ticket.CustomerName));
						}

						// Incident and Problem need Urgency and Impact, Change needs SubType and
						// both change-risk values, and every other type adds no requirement here.
						switch (ticketType)
						{
							case TicketTypeEnum.Incident:
							case TicketTypeEnum.Problem:
								if (ticket.Urgency == null)
									throw new Exception(string.Format("Urgency is required."));
								if (ticket.Impact == null)
									throw new Exception(string.Format("Impact is required."));
								break;
							case TicketTypeEnum.Change:
								if (ticket.SubType == null)
									throw new Exception(string.Format("SubType is required."));
								if (ticket.ChangeRiskProbability == null)
									throw new Exception(string.Format("ChangeRiskProbability is required."));
								if (ticket.ChangeRiskImpact == null)
									throw new Exception(string.Format("ChangeRiskImpact is required."));
								break;
							default:
								break;
						}

						// TicketState is optional; when present, it must parse, fit the ticket's
						// type and meet the closed-time and operator rules below.
						if (ticket.TicketState != null)
						{
							if (!Enum.TryParse(ticket.TicketState, out TicketStateEnum ticketStateEnum))
								throw new Exception(string.Format("TicketStateEnum {0} is not defined.", ticket.TicketState));
							// Closed states demand a ClosedUTC; closed states and the states before
							// an operator takes the ticket are exempt from the operator lookup below.
							List<TicketStateEnum> closedTicketStates = new List<TicketStateEnum>() { TicketStateEnum.TicketClosed, TicketStateEnum.IncidentClosed, TicketStateEnum.ServiceRequestClosed, TicketStateEnum.ProblemClosed, TicketStateEnum.ChangeClosed };
							List<TicketStateEnum> pendingTicketStates = new List<TicketStateEnum>() { TicketStateEnum.TicketInQueue, TicketStateEnum.IncidentInQueue, TicketStateEnum.ServiceRequestInQueue, TicketStateEnum.ProblemRegistered, TicketStateEnum.ChangeRegistered };
							if (closedTicketStates.Contains(ticketStateEnum) && ticket.ClosedUTC == null)
								throw new Exception(string.Format("TicketStateEnum {0} is closed state but the ClosedUTC has not been not filled.", ticket.TicketState));
							// The state must be in the set for the ticket's type; for example, an
							// Incident with ChangeClosed fails this check.
							if ((ticketType == TicketTypeEnum.EndUserTicket && !TicketStateEnumExtensions.EndUserTicketStates.Contains(ticketStateEnum)) ||
								(ticketType == TicketTypeEnum.Incident && !TicketStateEnumExtensions.IncidentStates.Contains(ticketStateEnum)) ||
								(ticketType == TicketTypeEnum.ServiceRequest && !TicketStateEnumExtensions.ServiceRequestStates.Contains(ticketStateEnum)) ||
								(ticketType == TicketTypeEnum.Problem && !TicketStateEnumExtensions.ProblemStates.Contains(ticketStateEnum)) ||
								(ticketType == TicketTypeEnum.Change && !TicketStateEnumExtensions.ChangeStates.Contains(ticketStateEnum))
								)
								throw new Exception(string.Format("TicketStateEnum {0} is not compatible with TiketType {1}.", ticket.TicketState, ticket.Type));
							// Only states in neither list need an operator who can be resolved, so
							// an Incident with no operator passes in IncidentInQueue but fails in
							// any later open state.
							if (!pendingTicketStates.Contains(ticketStateEnum) && !closedTicketStates.Contains(ticketStateEnum))
							{
								MembershipUserR operatorObject;
								// An OperatorUserID takes precedence over an OperatorUserName;
								// when both are empty, the operator is null and the ticket fails
								// just below.
								if (string.IsNullOrWhiteSpace(ticket.OperatorUserID))
								{
									if (!string.IsNullOrWhiteSpace(ticket.OperatorUserName))
										operatorObject = GetMembershipUserRFromUserName(ticket.OperatorUserName);
									else
										operatorObject = null;
								}
								else
									operatorObject = MembershipR.GetUserByUserProviderKey(ticket.OperatorUserID);
								// The error shows the ID in braces when an ID was given, and the
								// user name otherwise.
								if (operatorObject == null)
									throw new Exception(string.Format("Operator {0} has not been found in the system but the TicketState {1} requires it.", string.IsNullOrWhiteSpace(ticket.OperatorUserID) ? ticket.OperatorUserName : "{" + ticket.OperatorUserID + "}", ticket.TicketState));
							}
						}

						if (ticket.Messages != null)
							foreach (var ticketMessage in ticket.Messages)
							{
								// Every message needs text.
								if (string.IsNullOrWhiteSpace(ticketMessage.Message))
									throw new Exception(string.Format("No empty message is allowed."));
								// A message dated before its ticket is moved forward by one second
								// instead of being rejected.
								if (ticketMessage.CreatedUTC < ticket.CreatedUTC)
									ticketMessage.CreatedUTC = ticketMessage.CreatedUTC.AddSeconds(1);
							}
						// Each track time needs a description, a positive duration and a user, and
						// it must not be dated before its ticket.
						if (ticket.TrackTimes != null)
							foreach (var trackTime in ticket.TrackTimes)
							{
								if (string.IsNullOrWhiteSpace(trackTime.Description))
									throw new Exception(string.Format("TrackTime Description is required."));
								if (trackTime.DurationInSeconds <= 0)
									throw new Exception(string.Format("TrackTime DurationInSeconds must be positive number."));
								if (string.IsNullOrWhiteSpace(trackTime.UserID) && string.IsNullOrWhiteSpace(trackTime.UserName))
									throw new Exception(string.Format("Nor UserID or UserName is required in all TrackTimes."));
								if (trackTime.CreatedUTC < ticket.CreatedUTC)
									throw new Exception(string.Format("Some tracktime's CreatedUTC is less than its ticket's CreatedUTC."));
							}
						if (ticket.CustomFields != null)
							foreach (var customField in ticket.CustomFields)
							{
								if (string.IsNullOrWhiteSpace(customField.Name))
									throw new Exception(string.Format("CustomField Name is required."));
								// Custom field names are matched against OperatorTitle of
								// non-system fields, and exactly one must match.
								var customFields = _customFieldRepository.Query().Where(x => x.OperatorTitle == customField.Name && !x.System).ToList();
								if (customFields.Count() == 0)
									throw new Exception(string.Format("CustomField Name \"{0}\" does not exist.", customField.Name));
								if (customFields.Count() > 1)
									throw new Exception(string.Format("CustomField Name \"{0}\" is ambiguous.", customField.Name));
								// Single cannot throw here because the two checks above leave
								// exactly one match.
								var customFieldSingle = customFields.Single();
								switch (customFieldSingle.CustomFieldType)
								{
									case CustomFieldTypeEnum.DropDown:
										// An empty drop-down value is accepted; a given value must
										// match the Text of exactly one item of the field.
										if (!string.IsNullOrWhiteSpace(customField.DropDownListValue))
										{
											var customFieldItems = customFieldSingle.CustomFieldItems.Where(x => x.Text == customField.DropDownListValue).Count();
											if (customFieldItems == 0)
												throw new Exception(string.Format("Item \"{0}\" in CustomField \"{1}\" does not exist.", customField.DropDownListValue, customField.Name));
											if (customFieldItems > 1)
												throw new Exception(string.Format("Item \"{0}\" in CustomField \"{1}\" is ambiguous.", customField.DropDownListValue, customField.Name));
										}
										break;
									case CustomFieldTypeEnum.Textbox:
										if (!string.IsNullOrWhiteSpace(customField.TextValue))
										{
											// Text values are limited to 256 characters; types
											// other than DropDown and Textbox are not checked for
											// plain custom fields.
											if (customField.TextValue.Length > 256)
												throw new Exception(string.Format("CustomField \"{0}\" is more than 256 characters long.", customField.Name));
										}
										break;
								}
							}
						if (ticket.CustomForms != null)
							foreach (var customForm in ticket.CustomForms)
							{
								if (string.IsNullOrWhiteSpace(customForm.Name))
									throw new Exception(string.Format("CustomForm Name is required."));
								// The form name must match exactly one custom form in the
								// database; each of its fields is then matched by Title within
								// that form.
								var customForms = _customFormRepository.Query().Where(x => x.Name == customForm.Name).ToList();
								if (customForms.Count() == 0)
									throw new Exception(string.Format("CustomForm Name \"{0}\" does not exist.", customForm.Name));
								if (customForms.Count() > 1)
									throw new Exception(string.Format("CustomForm Name \"{0}\" is ambiguous.", customForm.Name));
								var customFormSingle = customForms.Single();
								foreach (var customFormField in customForm.CustomFields)
								{
									if (string.IsNullOrWhiteSpace(customFormField.Name))
										throw new Exception(string.Format("CustomField Name in CustomForm \"{0}\" is required.", customForm.Name));
									var customFormFields = customFormSingle.CustomFormFields.Where(x => x.Title == customFormField.Name).ToList();
									if (customFormFields.Count() == 0)
										throw new Exception(string.Format("CustomField Name \"{0}\" in CustomForm \"{1}\" does not exist.", customFormField.Name, customForm.Name));
									if (customFormFields.Count() > 1)
										throw new Exception(string.Format("CustomField Name \"{0}\" in CustomForm \"{1}\" is ambiguous.", customFormField.Name, customForm.Name));
									var customFormFieldSingle = customFormFields.Single();
									switch (customFormFieldSingle.Type)
									{
										case CustomFieldTypeEnum.DropDown:
											if (!string.IsNullOrWhiteSpace(customFormField.DropDownListValue))
											{
												// Drop-down values in forms are matched against item
												// Title, not Text as for plain custom fields.
												var customFormFieldItems = customFormFieldSingle.CustomFormFieldItems.Where(x => x.Title == customFormField.DropDownListValue).Count();
												if (customFormFieldItems == 0)
													throw new Exception(string.Format("Item \"{0}\" in CustomFormField \"{1}\" in CustomForm \"{2}\" does not exist.", customFormField.DropDownListValue, customFormField.Name, customForm.Name));
												if (customFormFieldItems > 1)
													throw new Exception(string.Format("Item \"{0}\" in CustomFormField \"{1}\" in CustomForm \"{2}\" is ambiguous.", customFormField.DropDownListValue, customFormField.Name, customForm.Name));
											}
											break;
										case CustomFieldTypeEnum.Textbox:
											if (!string.IsNullOrWhiteSpace(customFormField.TextValue))
											{
												if (customFormField.TextValue.Length > 256)
													throw new Exception(string.Format("CustomFormField \"{0}\" is more than 256 characters long.", customFormField.Name));
											}
											break;
										case CustomFieldTypeEnum.Date:
											// Unlike text and drop-down values, a Date form field
											// must be filled.
											if (customFormField.DateValue.HasValue)
											{
												// 1753-01-01 through 9999-12-31 is the range of the
												// SQL Server datetime type, which the error message
												// refers to.
												if (customFormField.DateValue < new DateTime(1753, 1, 1) || customFormField.DateValue > new DateTime(9999, 12, 31))
													throw new Exception(string.Format("CustomFormField \"{0}\" is type of Date but it is out of the SQL range.", customFormField.Name));
											}
											else
												throw new Exception(string.Format("CustomFormField \"{0}\" is type of Date but the date value has not been filled.", customFormField.Name));
											break;
									}
								}

							}
					}
					catch (Exception ex)
					{
						// The line shows the subject and CreatedUTC, so a CreatedUTC filled in
						// above shows as the current time.
						sb.AppendLine(string.Format("Ticket: \"{0}\", created: {1}, ERROR: {2}", ticket.Subject, ticket.CreatedUTC, ex.Message));
						errorCount++;
						// The check runs after the increment, so the 21st failing ticket adds the
						// note and stops the loop; at most 21 ticket errors are reported.
						if (errorCount > 20)
						{
							sb.AppendLine("There may be even some more errors.");
							break;
						}
					}
				}
			// All error lines are combined into one exception, so the caller gets every reported
			// error at once and not just the first.
			if (errorCount > 0)
				throw new Exception(sb.ToString());
		}

		/// <summary>
		/// Resolves a user name to a membership user, looking in the cache first. With createZombie
		/// set, an unknown name gets a new MembershipUserR built from the name and the key from
		/// GetEmptyUserProviderKey, and that object is cached as well. Without it, an unknown name
		/// returns null and is not cached, so each later call for that name looks it up again.
		/// </summary>
		private MembershipUserR GetMembershipUserRFromUserName(string userName, bool createZombie = false)
		{
			if (_importUserName2MembershipUserRCache.ContainsKey(userName))
				return _importUserName2MembershipUserRCache[userName];
			// The name is split into domain and user parts before the membership lookup; a name
			// with a domain is looked up in LDAP, one without in SQL.
			MembershipUserR mu = MembershipR.GetUser(new DomainUserName() { UserName = DomainUserName.GetUserName(userName), Domain = DomainUserName.GetUserDomain(userName) },
				string.IsNullOrEmpty(DomainUserName.GetUserDomain(userName)) ? UserAccountStorageEnum.SQL : UserAccountStorageEnum.LDAP);
			if (mu == null && createZombie)
				mu = new MembershipUserR() { UserProviderKey = GetEmptyUserProviderKey(), UserName = userName };
			if (mu == null)
				return null;
			// The cache key is the full name as given, domain included, so the same user spelled
			// differently gets separate entries.
			_importUserName2MembershipUserRCache.Add(userName, mu);
			return mu;
		}

		/// <summary>
		/// Runs the administration imports in a fixed order: customers, internal groups, operator
		/// groups, users, services, KB categories, then KB articles. The first step that throws
		/// ends the run with an error OperationMessage naming that step, and the later steps do not
		/// run. The success message is returned only when all seven steps finish.
		/// </summary>
		public OperationMessage ImportAdministrationStuff()
		{
			try
			{
				Import_Customers();
			}
			catch (Exception ex)
			{
				return new OperationMessage(string.Format("Customers import error: {0}", ex.Message), MessageType.Error);
			}
			try
			{
				Import_InternalGroups();
			}
			catch (Exception ex)
			{
				return new OperationMessage(string.Format("InternalGroups import error: {0}", ex.Message), MessageType.Error);
			}
			try
			{
				Import_OperatorGroups();
			}
			catch (Exception ex)
			{
				return new OperationMessage(string.Format("OperatorGroups import error: {0}", ex.Message), MessageType.Error);
			}
			try
			{
				Import_Users();
			}
			catch (Exception ex)
			{
				return new OperationMessage(string.Format("Users import error: {0}", ex.Message), MessageType.Error);
			}
			try
			{
				Import_Services();
			}
			catch (Exception ex)
			{
				return new OperationMessage(string.Format("Services import error: {0}", ex.Message), MessageType.Error);
			}
			try
			{
				Import_KbCategories();
			}
			catch (Exception ex)
			{
				return new OperationMessage(string.Format("KbCategories import error: {0}", ex.Message), MessageType.Error);
			}
			try
			{
				Import_KbArtilces();
			}
			catch (Exception ex)
			{
				return new OperationMessage(string.Format("KbArtilcles import error: {0}", ex.Message), MessageType.Error);
			}
			return new OperationMessage("Administration stuff imported.", MessageType.Success);
		}

		/// <summary>
		/// Inserts each KB category as a top-level category and saves after each one, so a failure
		/// stops the loop while the categories already saved stay saved. A
		/// DbEntityValidationException is thrown again, and any other exception leaves the method
		/// unhandled as well.
		/// </summary>
		public void Import_KbCategories()
		{
			foreach (ImportKbCategory importKbCategory in KbCategories)
			{
				try
				{
					KbCategory kbCategory = new KbCategory();
					kbCategory.Name = importKbCategory.Name;
					// CreatedUTC and LastUpdatedAtUTC come from two separate UtcNow reads, so they
					// can differ slightly.
					kbCategory.CreatedUTC = DateTime.UtcNow;
					kbCategory.LastUpdatedAtUTC = DateTime.UtcNow;
					// ParentId is always null here, so imported categories are never nested.
					kbCategory.ParentId = null;
					_categoryRepository.Insert(kbCategory);
					_unitOfWork.SaveChanges();
				}
				catch (DbEntityValidationException dbEx)
				{
					throw dbEx;
				}
			}
		}
	}

}
