/*
 * Runs a users' CSV import spread over several requests, with its state kept in the session under
 * four keys. The upload step stores the first model and the saved file's name. The column step
 * stores the chosen columns and drops any parsed data. The check parses the file once into an
 * ImportXml and caches it, and the import pages through that cache. Each later step checks that
 * the keys it needs are still set; if not, it sends the user back to upload. Opening the upload
 * page clears all four keys, so a new import starts empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Import;
using Requestor.Application.Core.Roles;
using Requestor.Application.Core.Users;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;

namespace RequestorWebMVC.Controllers
{
    /// <summary>
    /// The users' CSV import that the users' page links to, step by step as the customers' import
    /// goes: the file and its separator (ImportUsers), its columns for the user fields
    /// (ImportUsersSelectColumns), the check (010's CheckImportData over CheckDataIntegrity) and the
    /// import itself (010's ImportData, which posts ImportUsersCount until every user is in), over
    /// UserImportFromCsv and ImportXml. The imported users get generated passwords.
    /// </summary>
    public partial class AccountController
    {
        /// <summary>
        /// The session keys shared by the steps; each step reads what the steps before it stored.
        /// </summary>
        private const string SessionUserImportModel = "UserImportModel";
        private const string SessionUserImportFileName = "UserImportFileName";
        private const string SessionUserImportSelectedModel = "UserImportSelectedModel";
        private const string SessionUserImportXml = "UserImportXml";

        [ExtendedAuthorize(Roles = "Administrator")]
        public ActionResult ImportUsers()
        {
            Session[SessionUserImportModel] = null;
            Session[SessionUserImportFileName] = null;
            Session[SessionUserImportSelectedModel] = null;
            Session[SessionUserImportXml] = null;

            // A new import expects a header row and starts with CancelImport as its import type;
            // the Guid is a fresh identifier for this form's attachments.
            return View(new ImportUserModel() { IdentifierForAsyncAttachments = Guid.NewGuid().ToString(), HaveHeader = true, ImportType = (int)ImportTypeEnum.CancelImport });
        }

        [ExtendedAuthorize(Roles = "Administrator")]
        [HttpPost]
        public ActionResult ImportUsers(ImportUserModel model)
        {
            // Only the first uploaded file is used; a missing or empty file becomes an error on
            // the File field.
            var file = Request.Files.Count > 0 ? Request.Files[0] : null;
            if (file == null || file.ContentLength == 0)
            {
                ModelState.AddModelError("File", ControllerResources.AccountController.YouMustUploadCsvFile);
            }

            if (String.IsNullOrEmpty(model.MySeparator))
            {
                // An empty separator becomes the NUL character, which is a single char and so
                // passes the check below.
                model.MySeparator = "\0";
            }

            // The separator must be exactly one character: ";" parses, while ";;" fails TryParse
            // and is rejected.
            if (!char.TryParse(model.MySeparator, out char ch))
            {
                ModelState.AddModelError("MySeparator", ControllerResources.AccountController.InvalidSeparator);
            }

            // Any error returns here, before the file is read, so file is not null below.
            if (!ModelState.IsValid) return View(model);

            using (var data = new MemoryStream())
            {
                file.InputStream.CopyTo(data);
                // UserImportFromCsv keeps the bytes; the session holds only the name that SaveFile
                // returns, which later steps pass back to read the file.
                Session[SessionUserImportFileName] = new UserImportFromCsv().SaveFile(data.ToArray(), file.FileName);
            }
            Session[SessionUserImportModel] = model;

            return RedirectToAction("ImportUsersSelectColumns");
        }

        [ExtendedAuthorize(Roles = "Administrator")]
        public ActionResult ImportUsersSelectColumns()
        {
            // Reading the headers needs both the upload model, for its separator, and the saved
            // file.
            if (Session[SessionUserImportModel] == null || Session[SessionUserImportFileName] == null)
            {
                SharedStuff.ShowMessage(this, ControllerResources.AccountController.SessionTimeout, MessageType.Error);

                return RedirectToAction("ImportUsers");
            }

            // One entry per user field, ordered by Index, each remembering whether the field is
            // required.
            var model = new ImportUserSelectedModel()
            {
                Fields = _userFieldService.GetAllAsQueryable().OrderBy(or => or.Index).ToList().Select(sl => new ImportUserFieldModel
                {
                    Id = sl.Id,
                    Title = sl.CustomFieldTitle,
                    FieldType = sl.FieldType,
                    CustomFieldType = sl.CustomFieldType,
                    IsRequired = sl.Required
                }).ToList()
            };

            // A file whose header cannot be read throws here, and the user is sent back to upload
            // another.
            try
            {
                SetImportUsersHeaders(model);
            }
            catch (Exception)
            {
                SharedStuff.ShowMessage(this, ControllerResources.AccountController.TheFileIsInvalid, MessageType.Error);

                return RedirectToAction("ImportUsers");
            }

            return View(model);
        }

        [ExtendedAuthorize(Roles = "Administrator")]
        [HttpPost]
        public ActionResult ImportUsersSelectColumns(ImportUserSelectedModel model)
        {
            if (Session[SessionUserImportModel] == null || Session[SessionUserImportFileName] == null)
            {
                SharedStuff.ShowMessage(this, ControllerResources.AccountController.SessionTimeout, MessageType.Error);

                return RedirectToAction("ImportUsers");
            }

            // The header lists are not posted back, so they are read from the file again in case
            // the form has to be shown with errors.
            SetImportUsersHeaders(model);

            // Each required field needs one column or at least one of several columns. The key
            // Fields[i].SelectedHeaderId puts the message on that field's row.
            for (int i = 0; i < model.Fields.Count; i++)
            {
                var field = model.Fields[i];
                // The role field takes a role and the language and time zone fields the defaults, not
                // a column; the others a column or several.
                if (field.IsRequired && field.FieldType != UserFieldTypeEnum.Role && field.FieldType != UserFieldTypeEnum.Language && field.FieldType != UserFieldTypeEnum.TimeZone && !field.SelectedHeaderId.HasValue && (field.SelectedHeaderIds == null || !field.SelectedHeaderIds.Any()))
                {
                    ModelState.AddModelError("Fields[" + i.ToString() + "].SelectedHeaderId", ControllerResources.AccountController.FieldIsRequired);
                }
            }

            if (!ModelState.IsValid) return View(model);

            Session[SessionUserImportSelectedModel] = model;
            // Dropping the parsed data makes the next check parse the file again with the new
            // columns.
            Session[SessionUserImportXml] = null;

            return RedirectToAction("CheckImportData");
        }

        private void SetImportUsersHeaders(ImportUserSelectedModel model)
        {
            var importModel = (ImportUserModel)Session[SessionUserImportModel];
            // Header texts become select items whose value is the column's zero-based index, e.g.
            // the third column has the value 2.
            var headers = new UserImportFromCsv().GetHeader(Session[SessionUserImportFileName].ToString(), true, Convert.ToChar(importModel.MySeparator))
                .Select((sl, index) => new SelectListItem { Text = sl, Value = index.ToString() }).ToList();
            // The empty first item lets a field stay without a column.
            headers.Insert(0, new SelectListItem { Text = "", Value = "" });

            foreach (var field in model.Fields)
            {
                field.Headers = headers;
            }
        }

        [ExtendedAuthorize(Roles = "Administrator")]
        public ActionResult CheckImportData()
        {
            // The check page needs all three results of the earlier steps.
            if (Session[SessionUserImportModel] == null || Session[SessionUserImportFileName] == null || Session[SessionUserImportSelectedModel] == null)
            {
                SharedStuff.ShowMessage(this, ControllerResources.AccountController.SessionTimeout, MessageType.Error);

                return RedirectToAction("ImportUsers");
            }

            return View();
        }

        /// <summary>
        /// Reads the users from the file with the chosen columns and checks them: "ok", or the errors.
        /// </summary>
        [ExtendedAuthorize(Roles = "Administrator")]
        [HttpPost]
        public JsonResult CheckDataIntegrity()
        {
            var importModel = (ImportUserModel)Session[SessionUserImportModel];
            // A cached ImportXml is reused, so repeated checks parse the file once per column
            // choice.
            var import = (ImportXml)Session[SessionUserImportXml];

            if (import == null)
            {
                var selectedModel = (ImportUserSelectedModel)Session[SessionUserImportSelectedModel];
                // Every column mapping also carries the configured default time zone.
                var columns = selectedModel.Fields.Select(field => new UserImportFromCsv.UserSelectedColumnContainer
                {
                    Id = field.Id,
                    FieldType = field.FieldType,
                    CustomFieldType = field.CustomFieldType,
                    SelectedHeaderId = field.SelectedHeaderId,
                    SelectedHeaderIds = field.SelectedHeaderIds,
                    Role = field.Role,
                    TimeZone = RequestorConfig.loadedConfig.DefaultTimeZone
                }).ToList();

                try
                {
                    import = new UserImportFromCsv().GetData(Session[SessionUserImportFileName].ToString(), importModel.HaveHeader, null, AutheticationTypeEnum.Auto, Convert.ToChar(importModel.MySeparator), columns, null);
                    Session[SessionUserImportXml] = import;
                }
                catch (Exception)
                {
                    // A file that cannot be parsed answers with this message and leaves the cache
                    // empty, so the next check tries again.
                    return Json(ControllerResources.AccountController.TheFileCannotRead);
                }
            }

            string error;
            // The import type chosen on upload governs the check; any result other than Success
            // sends back the error text.
            var operationResult = import.CheckDataIntegration(out error, (ImportTypeEnum)importModel.ImportType, AutheticationTypeEnum.Auto);

            return Json(operationResult.Type == MessageType.Success ? "ok" : error);
        }

        [ExtendedAuthorize(Roles = "Administrator")]
        public ActionResult ImportData()
        {
            // Without parsed data, that is before a successful read in the check, the import page
            // returns to upload.
            if (Session[SessionUserImportXml] == null || Session[SessionUserImportModel] == null)
            {
                return RedirectToAction("ImportUsers");
            }

            return View(new ImportUserDataModel() { TotalCount = ((ImportXml)Session[SessionUserImportXml]).Users.Count });
        }

        /// <summary>
        /// Imports the next ten users from index on: the index to go on from, and Result -1 once every
        /// user is in.
        /// </summary>
        [ExtendedAuthorize(Roles = "Administrator")]
        [HttpPost]
        public JsonResult ImportUsersCount(int index)
        {
            var importModel = (ImportUserModel)Session[SessionUserImportModel];
            var import = (ImportXml)Session[SessionUserImportXml];

            var emails = new List<UserContainer>();
            // The page passes back the last index it got, so each call carries on where the
            // previous batch stopped.
            var lastIndex = import.Import_Users(index, 10, true, ref emails, (ImportTypeEnum)importModel.ImportType, AutheticationTypeEnum.Auto);

            // Result -1 marks the end once the last index reaches the user count. With 25 users, a
            // call returning 25 ends the loop; one returning 20 gives Result 0, and the next call
            // starts at 20.
            return Json(new { LastIndex = lastIndex, Result = lastIndex == import.Users.Count ? -1 : 0 });
        }
    }
}
