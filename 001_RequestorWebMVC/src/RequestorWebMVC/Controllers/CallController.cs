/*
 * Serves the call pages of the MVC site to the Operator and Administrator roles. Index builds the
 * call dashboard from widgets placed by the user's saved layout, or by default positions when
 * nothing is saved. CallSession and SaveCallFields load one call session with its categories and
 * custom field values. SaveCallFields checks the posted values against the stored field
 * definitions before saving, then re-renders the partial form. CallHistoryData filters, sorts and
 * pages sessions for a grid, and the remaining actions are small ajax endpoints that change notes,
 * user and ticket relations, categories and dashboard positions through the call service.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Text.RegularExpressions;
using System.Web.Mvc;
using Requestor.Application.Core.Call;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;
using CallSession = Requestor.Domain.Model.Entities.CallSession;
using CallFieldData = Requestor.Domain.Model.Entities.CallFieldData;

namespace RequestorWebMVC.Controllers
{
	[ExtendedAuthorize(Roles = "Operator,Administrator")]
	public class CallController : Controller
	{
		#region Private fields

		/// <summary>
		/// Injected services; category lookups go through _categoryService, user searches through
		/// _userService, and all call session reads and writes through _callService.
		/// </summary>
		private readonly ICallService _callService;
		private readonly ICategoryService _categoryService;
		private readonly IUserService _userService;

		#endregion

		#region Constructor

		public CallController(ICallService callService, IUserService userService,
			ICategoryService categoryService)
		{
			_callService = callService;
			_userService = userService;
			_categoryService = categoryService;
		}

		#endregion

		#region Actions

		public ActionResult Index()
		{
			// The saved layout may be null, which is why every lookup below uses ?. and falls back
			// to a literal default.
			IEnumerable<CallDashboardItem> layout = _callService.GetDashboardItems(MembershipR.GetUser().UserProviderKey);
			// Each widget takes its layout position and cell position from the saved entry with
			// the same enum value, else from the default. For example, with nothing saved,
			// TodaysLastCalls goes to layout 1, cell 0, and SimilarPeopleTickets to layout 1, cell
			// 1. SingleOrDefault throws if the saved layout holds two entries for one item.
			CallDashboardItemModel[] defaultLayout =
			{
				new CallDashboardItemModel {Item = CallDashboardItemEnum.Categories, PositionInLayout = layout?.SingleOrDefault(ci => ci.Item == CallDashboardItemEnum.Categories)?.PositionInLayout ?? 0, PositionInCell = layout?.SingleOrDefault(ci => ci.Item == CallDashboardItemEnum.Categories)?.PositionInCell ?? 0},
				new CallDashboardItemModel {Item = CallDashboardItemEnum.TodaysLastCalls, PositionInLayout = layout?.SingleOrDefault(ci => ci.Item == CallDashboardItemEnum.TodaysLastCalls)?.PositionInLayout ?? 1, PositionInCell = layout?.SingleOrDefault(ci => ci.Item == CallDashboardItemEnum.TodaysLastCalls)?.PositionInCell ?? 0},
				new CallDashboardItemModel {Item = CallDashboardItemEnum.SimilarPeopleTickets, PositionInLayout = layout?.SingleOrDefault(ci => ci.Item == CallDashboardItemEnum.SimilarPeopleTickets)?.PositionInLayout ?? 1, PositionInCell = layout?.SingleOrDefault(ci => ci.Item == CallDashboardItemEnum.SimilarPeopleTickets)?.PositionInCell ?? 1},
				new CallDashboardItemModel<IEnumerable<CallUserBoxField>> {Item = CallDashboardItemEnum.UserRelation, PositionInLayout = layout?.SingleOrDefault(ci => ci.Item == CallDashboardItemEnum.UserRelation)?.PositionInLayout ?? 0, PositionInCell = layout?.SingleOrDefault(ci => ci.Item == CallDashboardItemEnum.UserRelation)?.PositionInCell ?? 1, ItemData = _callService.GetCallUserBoxFields().OrderBy(or => or.Index)},

			};
			List<CallDashboardItemModel> items = new List<CallDashboardItemModel>(defaultLayout);

			// A null session means no category value is preselected. The widget is added only when
			// at least one enabled call category exists.
			IEnumerable<CallCategoryModel> categories = GetCallCategoriesDataModels(null);
			if (categories.Any())
			{
				items.Add(new CallDashboardItemModel<IEnumerable<CallCategoryModel>>()
				{
					Item = CallDashboardItemEnum.CallCategoryInfo,
					PositionInLayout = layout?.SingleOrDefault(ci => ci.Item == CallDashboardItemEnum.CallCategoryInfo)?.PositionInLayout ?? 1,
					PositionInCell = layout?.SingleOrDefault(ci => ci.Item == CallDashboardItemEnum.CallCategoryInfo)?.PositionInCell ?? 2,
					ItemData = categories
				});
			}

			// Field models are built with data binding on and with empty values. The widget
			// appears only when there is at least one field.
			IEnumerable<CallFieldDataModel> fields = GetCallFieldsDataModels(null, true);
			if (fields.Any())
			{
				items.Add(new CallDashboardItemModel<IEnumerable<CallFieldDataModel>>()
				{
					Item = CallDashboardItemEnum.CustomFields,
					PositionInLayout = layout?.SingleOrDefault(ci => ci.Item == CallDashboardItemEnum.CustomFields)?.PositionInLayout ?? 0,
					PositionInCell = layout?.SingleOrDefault(ci => ci.Item == CallDashboardItemEnum.CustomFields)?.PositionInCell ?? 2,
					ItemData = fields
				});
			}


			return View(new CallDashboardModel
			{
				Items = items
			});
		}

		public ActionResult History()
		{
			return View();
		}

		public ActionResult CallSession(string id)
		{
			var callSession = _callService.GetCallSession(id);
			var model = new CallDetailModel();
			FillModel(id, ref model);
			// If no user is linked yet but the caller's number is known, users found by searching
			// that number are offered as candidates for linking.
			if (callSession.UserProviderKey == null && !String.IsNullOrEmpty(callSession.From))
			{
				model.PotentialUsers = MembershipR.GetUsers(_userService.SearchForUser(null, callSession.From));
			}
			return View(model);
		}

		[HttpPost]
		public ActionResult SaveCallFields(CallDetailModel model)
		{
			// Validation reports through ModelState, so it must run before IsValid is read. It
			// also rewrites each posted field (type, PleaseSelect, and for Decimal it moves
			// StringValue into DoubleValue), which the save mapping below depends on.
			AreCallFieldsValid(model.CallFields);
			if (ModelState.IsValid)
			{
				// The ?? chain keeps the first non-null value. A Decimal field arrives with
				// StringValue cleared, so it is stored as DoubleValue.ToString(): text such as
				// "3.5" is parsed and formatted again with the current culture.
				_callService.CallSessionSaveFields(model.CallSessionId, model.CallFields.Select(sl => new CallFieldData
				{
					CallFieldId = sl.Id,
					CallSessionUniqueId = model.CallSessionId,
					CheckBoxValue = sl.BoolValue,
					// Number, decimal and date values are stored as text: the entity has no columns of their own.
					TextBoxValue = sl.StringValue ?? sl.LongValue?.ToString() ?? sl.DoubleValue?.ToString() ?? sl.DateValue?.ToShortDateString(),
					CallFieldItemId = sl.SelectedItem
				}).ToList());
			}
			// Runs whether or not validation passed. It replaces CallFields with values read back
			// from the stored session, while any errors stay in ModelState for the partial view.
			FillModel(model.CallSessionId, ref model);

			return View("_CallSessionFieldsAjaxForm", model);
		}

		/// <summary>
		/// Loads the session and fills every display part of the model: fields, logged user,
		/// enabled call categories with the session's selection, and the linked user.
		/// </summary>
		private void FillModel(string id, ref CallDetailModel model, bool useDataBinding = false)
		{
			var callSession = _callService.GetCallSession(id);
			model.CallSessionId = callSession.UniqueId;
			model.CallSession = callSession;
			model.CallFields = GetCallFieldsDataModels(callSession, useDataBinding).ToList();
			model.LoggedUser = MembershipR.GetUser();
			// ToList before Select makes the filter run in the query provider and the projection
			// in memory. SelectedValue takes the session's first category item that belongs to
			// this category.
			model.Categories = _categoryService.GetAllCategoriesAsQueryable().
				Where(wh => wh.ForCalls && !wh.Disabled).ToList().
				Select(sl => new CallCategoryModel()
				{
					CategoryItems = sl.CategoryItems.ToList(),
					Id = sl.Id,
					Multiselect = sl.Multiselect,
					Name = sl.Name,
					SelectionRequired = sl.SelectionRequired,
					SelectedValue = callSession.CategoryItems.FirstOrDefault(ci => sl.Id == ci.CategoryId)?.Id
				}).ToList();
			// Each category model builds its tree from its own item list.
			foreach (var categoryModel in model.Categories)
			{
				categoryModel.FillTreeCategoryItems(categoryModel.CategoryItems);
			}
			model.User = MembershipR.GetUserByUserProviderKey(callSession.UserProviderKey);


		}

		private IEnumerable<CallCategoryModel> GetCallCategoriesDataModels(CallSession callSession)
		{
			// The counter gives the models running indexes 0, 1, 2 in list order. ToArray runs the
			// projection once, so those indexes stay fixed.
			var counter = 0;
			var models = _categoryService.GetAllCategoriesAsQueryable().
				Where(wh => wh.ForCalls && !wh.Disabled).ToList().
				Select(sl => new CallCategoryModel(counter++)
				{
					CategoryItems = sl.CategoryItems.ToList(),
					Id = sl.Id,
					Multiselect = sl.Multiselect,
					Name = sl.Name,
					SelectionRequired = sl.SelectionRequired,
					SelectedValue = callSession?.CategoryItems.FirstOrDefault()?.Id
				}).ToArray();
			foreach (var categoryModel in models)
			{
				categoryModel.FillTreeCategoryItems(categoryModel.CategoryItems);
			}
			return models;
		}

		private IEnumerable<CallFieldDataModel> GetCallFieldsDataModels(CallSession callSession, bool useDataBinding)
		{
			var counter = 0;
			// Each field model receives the binding flag and a running index. Values come from the
			// field's CallFieldData row whose CallSessionUniqueId matches the session. With a null
			// session, BoolValue is false and StringValue and SelectedItem are null. Drop-down
			// items are ordered by Index and use the item Id as their value.
			return _callService.GetFilteredAndOrderedCallFieldsAsQueryable().ToArray().
				Select(sl => new CallFieldDataModel(useDataBinding, counter++)
				{
					Id = sl.Id,
					PleaseSelect = sl.PleaseSelect,
					CustomFieldType = sl.CustomFieldType,
					Title = sl.CustomFieldTitle,
					HintText = sl.HintText,
					Required = sl.Required,
					Index = sl.Index,
					StringValues = new List<string>(),
					Items = sl.CallFieldItems?.OrderBy(or => or.Index).Select(fi => new SelectListItem()
					{
						Text = fi.Title,
						Value = fi.Id.ToString()
					}).ToList(),
					BoolValue = callSession != null && (sl.CallFieldData.FirstOrDefault(fr => fr.CallSessionUniqueId == callSession.UniqueId)?.CheckBoxValue ?? false),
					StringValue = callSession != null ? sl.CallFieldData.FirstOrDefault(fr => fr.CallSessionUniqueId == callSession.UniqueId)?.TextBoxValue : null,
					SelectedItem = callSession != null ? sl.CallFieldData.FirstOrDefault(fr => fr.CallSessionUniqueId == callSession.UniqueId)?.CallFieldItemId : null
				});
		}

		/// <summary>
		/// Reloads each field definition by Id, so the type and PleaseSelect come from the stored
		/// definition rather than from the post. Errors are keyed by the field's list index i.
		/// </summary>
		private bool AreCallFieldsValid(List<CallFieldDataModel> fields)
		{
			var invalid = false;
			for (var i = 0; i < fields.Count; i++)
			{
				var field = fields[i];
				var callField = _callService.GetCallField(field.Id); //Get CallField from db
				field.CustomFieldType = callField.CustomFieldType;
				field.PleaseSelect = callField.PleaseSelect;

				//Validate values
				switch (callField.CustomFieldType) //Compare type of db field and object
				{
					case CustomFieldTypeEnum.Url:
						if (callField.Required && String.IsNullOrEmpty(field.StringValue))
						{
							invalid = true;
							ModelState.AddModelError($"Fields[{i.ToString()}].StringValue", "Položka je povinná");
						}

						if (!String.IsNullOrEmpty(field.StringValue) && !Regex.IsMatch(field.StringValue, @"^(\w+:\/\/|(www\.)).*$"))
						{
							invalid = true;
							ModelState.AddModelError($"Fields[{i.ToString()}].StringValue", "Položka je vyplněna špatně");
						}

						break;
					case CustomFieldTypeEnum.MultiLine:
					case CustomFieldTypeEnum.Textbox:
						if (callField.Required && String.IsNullOrEmpty(field.StringValue))
						{
							invalid = true;
							ModelState.AddModelError($"Fields[{i.ToString()}].StringValue", "Položka je povinná");
						}

						break;

					// Only presence is checked; the model binder has already produced LongValue.
					case CustomFieldTypeEnum.Numeric:
						if (callField.Required && field.LongValue == null)
						{
							invalid = true;
							ModelState.AddModelError($"Fields[{i.ToString()}].LongValue", "Položka je povinná");
						}

						break;
					// The text is parsed with double.TryParse. If parsing fails, an error is
					// recorded and DoubleValue becomes 0, but the save is then skipped because
					// ModelState is invalid. StringValue is cleared afterwards so the save mapping
					// picks up DoubleValue.
					case CustomFieldTypeEnum.Decimal:
						double? doubleValue = null;
						double parsedDouble = 0;
						if (callField.Required && string.IsNullOrEmpty(field.StringValue))
						{
							invalid = true;
							ModelState.AddModelError($"Fields[{i.ToString()}].StringValue", "Položka je povinná");
						}
						if (!string.IsNullOrEmpty(field.StringValue))
						{
							if (!double.TryParse(field.StringValue, out parsedDouble))
							{
								invalid = true;
								ModelState.AddModelError($"Fields[{i.ToString()}].StringValue", "Položka nemá správný formát");
							}
							doubleValue = parsedDouble;
						}

						field.DoubleValue = doubleValue;
						field.StringValue = null;
						
						break;
					case CustomFieldTypeEnum.Date:
						if (callField.Required && field.DateValue == null)
						{
							invalid = true;
							ModelState.AddModelError($"Fields[{i.ToString()}].DoubleValue", "Položka je povinná");
						}

						break;
					// Only a missing selection is rejected. Field types with no case here pass
					// without checks.
					case CustomFieldTypeEnum.DropDown:
						if (callField.Required) //Selection required?
						{
							if (field.SelectedItem == null)
							{
								invalid = true;
								ModelState.AddModelError($"Fields[{i.ToString()}].SelectedItem", "Položka je povinná");
							}
						}

						break;
				}
			}

			// True when no error was added for any field.
			return !invalid;
		}

		public JsonResult CallSessionSetNote(string id, string note)
		{
			_callService.SetNote(id, note);
			return Json(true);
		}

		[HttpPost]
		public JsonResult CallHistoryData(int page, int rows, string sidx, string sord, bool onlyMe, bool? processedOnly,
			string phoneOrId, string from, string to)
		{
			var user = MembershipR.GetUser();
			// With onlyMe set, only the current user's sessions are returned; a null key returns
			// sessions of all operators.
			var queryable = _callService.GetCallSessions(processedOnly, onlyMe ? user.UserProviderKey : null, null);

			//FILTER WHOLE GRID
			if (!string.IsNullOrEmpty(phoneOrId))
			{
				// Matches the session Id or the customer-side number: From for incoming calls, To
				// for outgoing calls. Sessions with any other Way match only by Id.
				queryable = queryable.Where(wh => wh.Id == phoneOrId || (wh.Way == "In" ? wh.From == phoneOrId : wh.Way == "Out" ? wh.To == phoneOrId : false));
			}
			//FILTER FROM DATE
			if (!string.IsNullOrEmpty(from))
			{
				//NOTE: from parameter needs to be converted to UTC with DefaultTimeZone
				var fromDate = TimeZoneInfo.ConvertTimeToUtc(DateTime.Parse(from), RequestorConfig.loadedConfig.DefaultTimeZone);
				queryable = queryable.Where(wh => wh.RingingDateUtc >= fromDate);
			}
			//FILTER TO DATE
			if (!string.IsNullOrEmpty(to))
			{
				//NOTE: we need set the maximum time limit of day (the current day)
				//NOTE: to parameter needs to be converted to UTC with DefaultTimeZone
				var toDate = DateTime.Parse(to);
				// The end bound is midnight at the start of the following day in the default zone,
				// converted to UTC. This way every call on the chosen day is included.
				toDate = TimeZoneInfo.ConvertTimeToUtc(toDate.Date.AddDays(1), RequestorConfig.loadedConfig.DefaultTimeZone);
				queryable = queryable.Where(wh => wh.RingingDateUtc <= toDate);
			}
			// Counted after filtering but before paging, so the record and page totals cover all
			// matches.
			var count = queryable.Count();
			// The sort column is matched case-insensitively against the public properties of the
			// element type. An unknown name throws, and only a real property name reaches the
			// Dynamic LINQ order string. Any sord other than "asc", including null, sorts
			// descending.
			var sortProperty = queryable.ElementType.GetProperties()
				.FirstOrDefault(p => string.Equals(p.Name, sidx, StringComparison.OrdinalIgnoreCase));
			if (sortProperty == null)
			{
				throw new ArgumentException("Unknown sort column.", nameof(sidx));
			}
			queryable = queryable.OrderBy(sortProperty.Name + (sord != "asc" ? " descending" : ""));
			// Pages are 1-based: page 3 with 20 rows skips 40 sessions. The projection runs in
			// memory after ToList. Duration is in seconds, so 125 gives "00:02:05". FileName is
			// sent only when record downloads are enabled.
			var results = queryable.Skip((page - 1) * rows).Take(rows).ToList().
				Select(sl => new
				{
					sl.UniqueId,
					sl.OperatorKey,
					sl.OperatorFullName,
					CustomerPhone = sl.Way == "In" ? sl.From : sl.Way == "Out" ? sl.To : null,
					Type = sl.Way,
					Time = TimeSpan.FromSeconds(sl.Duration).ToString(),
					RingingDateUtc = sl.RingingDateUtc.ToString("yyyy-MM-dd HH:mm:ss.fff"),
					FileName = FENROMEXConfig.loadedConfig.EnableDownloadRecords ? sl.FileName : null,
					Answered = sl.Disposition == "ANSWERED"
				}).
				ToList();



			var dataForGrid = new
			{
				page,
				total = Math.Ceiling(((double)count / (double)rows)),
				records = count,
				rows = results
			};

			return Json(dataForGrid, JsonRequestBehavior.AllowGet);
		}

		/// <summary>
		/// Returns null when record downloads are disabled. Otherwise it waits on the asynchronous
		/// download of the recording for the current user's line. The MIME type is chosen by file
		/// extension, with an empty type for anything other than .wav and .mp3, and the stream is
		/// rewound to 0 before it is sent.
		/// </summary>
		public FileResult RecordContent(string id, string fileName)
		{
			Stream mem;
			if (!FENROMEXConfig.loadedConfig.EnableDownloadRecords)
				return null;

			mem = new PBX_API().GetRecordContentAsync(id, GetMyLineFromConfig()).Result;
			string mime;
			switch (Path.GetExtension(fileName))
			{
				case ".wav":
					mime = "audio/wav";
					break;
				case ".mp3":
					mime = "audio/mpeg3";
					break;
				default:
					mime = String.Empty;
					break;
			}
			FileStreamResult res = new FileStreamResult(mem, mime)
			{
				FileStream = {Position = 0},
				FileDownloadName = fileName
			};
			return res;
		}

		private static string GetMyLineFromConfig()
		{
			// Looks for the line hook assigned to the current user; SingleOrDefault throws if more
			// than one matches. When none matches, the default pair has a null Value, so null is
			// returned.
			var line = FENROMEXConfig.loadedConfig.LineHooks.SingleOrDefault(lh => lh.Value.UserProviderKey == MembershipR.GetUser().UserProviderKey);
			return line.Value != null ? line.Key : null;
		}

		public JsonResult SetUserRelation(string callSessionId, string userProviderKey)
		{
			_callService.SetCallSessionUser(callSessionId, userProviderKey);
			return Json(true);
		}

		public JsonResult DeleteUserRelation(string callSessionId)
		{
			// Removing the link reuses SetCallSessionUser with a null key.
			_callService.SetCallSessionUser(callSessionId, null);
			return Json(true);
		}

		#region Relationship with tickets

		public PartialViewResult CallTicketRelation(string id)
		{
			// Only the ticket Ids of the session's existing relations are handed to the partial
			// view.
			var currentRelations =
				_callService.GetCallSession(id).CallSessionInTickets.Select(sl => sl.TicketId).ToList();
			return PartialView("_CallTicketRelation", currentRelations);
		}

		public JsonResult CreateTicketRelation(string id, List<int> ticketIds)
		{
			// With no ticket Ids posted, false is returned and nothing is changed.
			if (ticketIds != null)
			{
				var user = MembershipR.GetUser();
				_callService.CreateRelationBetweenTicketAndCallSession(id, ticketIds, user.UserProviderKey);

				return Json(true);
			}

			return Json(false);
		}

		public JsonResult DeleteTicketRelation(string id, int ticketId)
		{
			_callService.DeleteRelationBetweenTicketAndCallSession(id, ticketId);
			return Json(true);
		}

		public PartialViewResult ReloadRelationShipsWithTicket(string id)
		{
			return PartialView("_CallSessionInTickets", _callService.GetRelatedTickets(id).ToList());
		}

		#endregion

		#region Other ajax actions

		[HttpPost]
		public JsonResult CallCategories(string id, List<int> categoryItems)
		{
			// With no category items posted, false is returned and the service is not called.
			if (categoryItems != null)
			{
				_callService.AddCategories(id, categoryItems);
				return Json(true);
			}

			return Json(false);
		}

		[HttpPost]
		public JsonResult ChangeDashboardItemsPositions(IEnumerable<CallDashboardItemEnum> items, int layoutPosition)
		{
			// The posted item order, the target layout position and the current user's key are
			// passed on unchanged for storage.
			var user = MembershipR.GetUser();
			//Save call dashboard items position
			_callService.SetDashboardItems(items, layoutPosition, user.UserProviderKey);

			return Json(true);
		}

		#endregion

		#endregion
	}
}
