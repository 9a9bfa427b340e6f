/*
 * Drives four customer workflows from one controller: editing small customer details, a multi-step
 * CSV import, a CSV export, and the customer photo. The import keeps its state in the session
 * between requests. Import resets it, UploadImportAjax and GetSeparator store the uploaded file's
 * path, and the Import post stores the chosen options. SelectColumns stores the column mapping,
 * CheckDataIntegrity parses and caches the ImportXml, and ImportCutomersCount writes customers in
 * batches from that cache. The export builds a semicolon-separated file in memory through
 * WriteHeader, WriteData and WriteValue, which must agree on field order and on which field types
 * they leave out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing.Imaging;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Newtonsoft.Json;
using Requestor.Application.Core.Import;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Enumerations;
using Requestor.Application.Core.Utils;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.OperationMessages;
using Requestor.Domain.Model;
using RequestorWebMVC.Models;
using CustomerField = Requestor.Domain.Model.Entities.CustomerField;
using DB = Requestor.Domain.Model;
using System.ComponentModel;
using RequestorWebMVC.Models.Attributes;
using Requestor.Application.Core;
using Requestor.Application.Core.Import;
using Requestor.Application.Core.Customers;
using Requestor.Application.Core.Config;
using Requestor.Application.Interfaces;
using Requestor.Application.Core.UploadHelper;
using Requestor.Application.Core.Services;


namespace RequestorWebMVC.Controllers
{
    /// <summary>
    /// Customer controller.
    /// </summary>    
    public partial class CustomersController : AccountBaseController
    {
        /// <summary>
        /// Method generates getMembeshipUserR2ListItem
        /// </summary>
        /// <param name="mur">Membership user</param>
        /// <returns>Membership user R list item</returns>

        string MembeshipUserR2ListItem(MembershipUserR mur)
        {
            // Produces the user's last-name-first full name followed by the abbreviation of the
            // highest role in parentheses, or "(-)" when the user has no highest role.
            return string.Format("{0} ({1})", mur.FullName_LastNameFirst, mur.HighestRole.HasValue ? Requestor.Application.Core.Roles.RolesR.RoleEnum2Abbrev(mur.HighestRole) : "-");
        }

        /// <summary>
        /// The register-user form for a new user of the customer; it posts to RegisterUser.
        /// </summary>
        public ActionResult RegisterUser(int? customerId)
        {
            // ReturnToCustomer is true only when a customer id was passed, so a form opened
            // without one does not lead back to a customer.
            var model = new RegisterUserModel { CustomerId = customerId, ReturnToCustomer = customerId.HasValue };
            model.FillRegisterUserModel(true);
            // The view lives under the Account folder, so its full path is given rather than
            // resolved from this controller's name.
            return View("~/Views/Account/RegisterUser.cshtml", model);
        }

        /// <summary>
        /// Erase a customer
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {              
            // A customer that still has tickets is never deleted; the user only sees an error
            // message and is sent back to the list.
            if (_customerService.Get(id).Tickets.Count > 0)
            {
                this.ShowMessage(ControllerResources.CustomersController.TicketsExist, MessageType.Error);
            }
            else
            {
                // The logged-in user's provider key goes to the service together with the
                // access-restriction setting, so the service can act for that operator.
                MembershipUserR mur = MembershipR.GetUser();
                // The customer is taken off users awaiting approval before the customer itself is
                // deleted.
                _userDetailService.RemoveCustomerFromUserAwaitingForApproval(id);
                _customerService.Delete(id, RequestorConfig.loadedConfig.Customer.RestrictOperatorsAccessToCustomers, mur.UserProviderKey, ActionInterfaceSourceEnum.Web);
                this.ShowMessage(ControllerResources.CustomersController.CustomerDeleted, MessageType.Success);
            }
            
            // The list is shown in both branches; the outcome reaches the user only through the
            // message set above.
            return RedirectToAction("Index");
        }

        /// <summary>
        /// Delete description
        /// </summary>
        /// <param name="id">Description id</param>
        /// <returns>Ok or Error</returns>
        [HttpPost]
        public JsonResult DeleteDescription(int id)
        {            
            var userR = MembershipR.GetUser();
            // The service applies the same operator access restriction as the other description
            // calls; the deletion is saved with the explicit SaveChanges that follows.
            _customerService.DeleteDescription(id, RequestorConfig.loadedConfig.Customer.RestrictOperatorsAccessToCustomers, userR.UserProviderKey, ActionInterfaceSourceEnum.Web);
            _unitOfWork.SaveChanges();
            // The client receives "Ok" whenever no exception was thrown.
            return Json("Ok");
        }

        /// <summary>
        /// Create new customer description
        /// </summary>
        /// <param name="id">Description ID</param>
        /// <param name="text">Text</param>
        /// <param name="customerId">Customer ID</param>
        /// <returns>Ok of Error</returns>
        [HttpPost]
        public JsonResult AddDescription(int id, string text, int customerId)
        {
            var userR = MembershipR.GetUser();
            
            // An id of -1 marks a new description; any other id edits an existing one.
            if (id == -1)
            {
                // A new description records the current user as submitter and the current UTC time
                // as its date.
                _customerService.AddDescription(new CustomerDescription
                {
                    CustomerId = customerId,
                    DateAddUtc = DateTime.UtcNow,
                    SubmitterFullName = userR.FullName,
                    SubmitterKey = userR.UserProviderKey,
                    Text = text
                }, RequestorConfig.loadedConfig.Customer.RestrictOperatorsAccessToCustomers, userR.UserProviderKey, ActionInterfaceSourceEnum.Web);
            }
            else
            {
                // The description to edit is looked up only among those the service returns for
                // this customer under the current user's access restriction.
                var note = _customerService.AllDescriptions(customerId, RequestorConfig.loadedConfig.Customer.RestrictOperatorsAccessToCustomers, userR.UserProviderKey).FirstOrDefault(fr => fr.Id == id);
                // Editing replaces the date and the submitter with the current time and user, so
                // the description afterwards shows the last editor rather than the first author.
                note.DateAddUtc = DateTime.UtcNow;
                note.SubmitterFullName = userR.FullName;
                note.SubmitterKey = userR.UserProviderKey;
                note.Text = text;
                
                _customerService.UpdateDescription(note, RequestorConfig.loadedConfig.Customer.RestrictOperatorsAccessToCustomers, userR.UserProviderKey, ActionInterfaceSourceEnum.Web);
            }
            
            // Both the add and the update branch reach the database only through this single
            // SaveChanges.
            _unitOfWork.SaveChanges();

            return Json("Ok");
        }

        #region Import CSV
        
        /// <summary>
        /// Get method for the import action
        /// </summary>
        /// <returns>The import process page</returns>
        public ActionResult Import()
        {
            // Opening the import page clears every value left from an earlier import, so no later
            // step can reuse an old file, mapping or parsed result.
            Session[SessionXmlFile] = null;
            Session[SessionCustomerSelectedModel] = null;
            Session[SessionCustomerImportModel] = null;
            Session[SessionFileName] = null;

            // The new GUID groups the chunks that UploadImportAjax receives and the files that
            // GetSeparator later looks up for this import.
            return View(new CustomerImportModel{ IdentifierForAsyncAttachments = Guid.NewGuid().ToString() });
        }

        ///// <summary>
        ///// Post method for the import action. Check if the file is valid and save the uploaded file in session
        ///// after that will redirect to the select columns.
        ///// </summary>
        [HttpPost]
        public ActionResult Import(CustomerImportModel model)
        {
            bool error = false;

            // The file path is set in the session by GetSeparator after an upload, not by this
            // form; without it the import cannot go on.
            if (Session[SessionFileName] == null)
            {
                ModelState.AddModelError("File", ControllerResources.CustomersController.PleaseImportYourFile);
                error = true;
            }

            // An empty separator becomes the null character, which is the same value GetSeparator
            // turns into an empty string when it cannot detect one, so "no separator" is still a
            // single character.
            if (String.IsNullOrEmpty(model.MySeparator))
            {
                model.MySeparator = "\0";
            }

            // The separator must be exactly one character; for example ";" parses, while ";;"
            // fails and is reported on the MySeparator field.
            if (!char.TryParse(model.MySeparator, out char ch))
            {
                ModelState.AddModelError("MySeparator", ControllerResources.CustomersController.InvalidSeparator);
                error = true;
            }

            // All errors are collected before returning, so the user sees the missing file and the
            // bad separator together.
            if (error) return View(model);

            // The options are stored only when both checks pass, so the later steps can rely on a
            // valid one-character separator.
            Session[SessionCustomerImportModel] = model;

            return RedirectToAction("SelectColumns");
        }

        ///// <summary>
        ///// Get Method for the select column. You have to import a file in import process 
        ///// </summary>
        ///// <returns>View</returns>
        public ActionResult SelectColumns()
        {
            // Both the options and the file path must still be in the session; after a timeout the
            // user has to start the import again.
            if (Session[SessionCustomerImportModel] == null || Session[SessionFileName] == null)
            {
                this.ShowMessage(ControllerResources.CustomersController.SessionTimeout, MessageType.Error);

                return RedirectToAction("Import");
            }

            var customerSelectedModel = new CustomerSelectedModel();
            // One mapping entry is built per customer field in the order of its Index, and each
            // entry starts with the configured default time zone.
            var fieldModel = _customerFieldService.GetAllAsQueryable().OrderBy(or => or.Index).ToList().Select(sl =>
                                                                                                     {
                                                                                                         return new CustomerImportFieldModel
                                                                                                         {
                                                                                                             Id = sl.Id,
                                                                                                             Title = sl.CustomFieldTitle,
                                                                                                             FieldType = sl.FieldType,
                                                                                                             CustomFieldType = sl.CustomFieldType,
                                                                                                             IsRequired = sl.Required,
                                                                                                             TimeZone = RequestorConfig.loadedConfig.DefaultTimeZone
                                                                                                         };
                                                                                                     }).ToList();
            customerSelectedModel.Fields = fieldModel;

            // Any exception while reading the header row is treated as an unreadable file and
            // sends the user back to the import page.
            try
            {
                FillSelectColumnModel(ref customerSelectedModel);
            }
            catch (Exception)
            {
                this.ShowMessage(ControllerResources.CustomersController.TheFileIsInvalid, MessageType.Error);

                return RedirectToAction("Import");
            }

            return View(customerSelectedModel);
        }

        ///// <summary>
        ///// Method to fill SelectColumnModel
        ///// </summary>
        ///// <param name="model">CustomerSelectedModel</param>
        private void FillSelectColumnModel(ref CustomerSelectedModel model)
        {
            var modelForCutomerImport = (CustomerImportModel)Session[SessionCustomerImportModel];
            // The header row is read with the stored separator, and each column becomes a list
            // item whose value is its zero-based position; the header flag is passed as true here
            // whatever the user chose.
            var headrs = new CustomerImport().GetHeader(Session[SessionFileName].ToString(), true, Convert.ToChar(modelForCutomerImport.MySeparator)).Select((sl, index) => new SelectListItem { Text = sl, Value = index.ToString() }).ToList();
            // The multi-select list is copied before the blank entry is inserted, so only the
            // single-select list offers an empty choice meaning "no column".
            var headersMultiple = new List<SelectListItem>(headrs);
            headrs.Insert(0, new SelectListItem { Text = "", Value = "" });

            foreach (var field in model.Fields)
            {
                // Every field shares the same two list instances, as all of them choose from the
                // same columns.
                field.Headers = headrs;                
                field.HeadersMultiple = headersMultiple;
            }
        }

        ///// <summary>
        ///// Post action for the select columns
        ///// </summary>
        ///// <param name="model">CustomerSelectedModel</param>
        ///// <returns>View</returns>
        [HttpPost]
        public ActionResult SelectColumns(CustomerSelectedModel model)
        {
            // The same session check as the GET, because the session can expire while the mapping
            // form is open.
            if (Session[SessionCustomerImportModel] == null || Session[SessionFileName] == null)
            {
                this.ShowMessage(ControllerResources.CustomersController.SessionTimeout, MessageType.Error);

                return RedirectToAction("Import");
            }

            var modelForCutomerImport = (CustomerImportModel)Session[SessionCustomerImportModel];
            // The column lists are read from the file again so the form can show its dropdowns if
            // it is returned with errors.
            var headrs = new CustomerImport().GetHeader(Session[SessionFileName].ToString(), true, Convert.ToChar(modelForCutomerImport.MySeparator)).Select((sl, index2) => new SelectListItem { Text = sl, Value = index2.ToString() }).ToList();
            var headersMultiple = new List<SelectListItem>(headrs);
            headrs.Insert(0, new SelectListItem { Text = "", Value = "" });

            foreach (var field in model.Fields)
            {
                field.Headers = headrs;
                field.HeadersMultiple = headersMultiple;
            }

            // check for errors
            for (int i = 0; i < model.Fields.Count; i++)
            {
                var field = model.Fields[i];

                // The lists are assigned again inside the check loop; this has the same effect as
                // the loop above.
                field.Headers = headrs;
                field.HeadersMultiple = headersMultiple;

                // A required field counts as mapped when it has a single column selected or at
                // least one column in its multiple selection.
                if (field.IsRequired)
                {
                    if (!field.SelectedHeaderId.HasValue)
                    {
                        if (field.SelectedHeaderIds == null || !field.SelectedHeaderIds.Any())
                        {
                            // The error key names the i-th field's dropdown, for example
                            // "Fields[2].SelectedHeaderId", so the message appears next to that
                            // field.
                            ModelState.AddModelError("Fields[" + i.ToString() + "].SelectedHeaderId", ControllerResources.CustomersController.TheFieldIsRequired);
                        }                        
                    }                        
                }
            }

            if (!ModelState.IsValid) return View(model);

            // Only a mapping that passed validation is stored for CheckDataIntegrity to read.
            Session[SessionCustomerSelectedModel] = model;

            return RedirectToAction("CheckImportData");
        }

        ///// <summary>
        ///// Get method for CheckImportData
        ///// </summary>
        ///// <returns>View</returns>
        public ActionResult CheckImportData()
        {
            // The check page needs all three earlier results: options, file path and column
            // mapping.
            if (Session[SessionCustomerImportModel] == null || Session[SessionFileName] == null || Session[SessionCustomerSelectedModel] == null)
            {
                this.ShowMessage(ControllerResources.CustomersController.SessionTimeout, MessageType.Error);

                return RedirectToAction("Import");
            }

            return View();
        }

        ///// <summary>
        ///// Extend the current session
        ///// </summary>
        [HttpPost]
        public JsonResult ExtendSession()
        {
            // The three import values are read and written back unchanged; this request's use of
            // the session renews its timeout while the user stays on a long import page.
            var modelForCutomerImport = (CustomerImportModel)Session[SessionCustomerImportModel];
            var customerSelectedModel = (CustomerSelectedModel)Session[SessionCustomerSelectedModel];
            var importXmlFile = (ImportXml)Session[SessionXmlFile];
            Session[SessionCustomerImportModel] = modelForCutomerImport;
            Session[SessionCustomerSelectedModel] = customerSelectedModel;
            Session[SessionXmlFile] = importXmlFile;

            return Json(true);
        }

        ///// <summary>
        ///// Check data integrity and call CheckDataIntegration
        ///// </summary>
        ///// <returns>Ok or Error</returns>
        [HttpPost]
        public JsonResult CheckDataIntegrity()
        {
            ImportXml import = null;
            var modelForCutomerImport = (CustomerImportModel)Session[SessionCustomerImportModel];
            string error;

            // The file is parsed only once; later calls reuse the ImportXml cached in the session,
            // so running the check again does not read the file again.
            if (Session[SessionXmlFile] == null)
            {
                var selectedModel = (CustomerSelectedModel)Session[SessionCustomerSelectedModel];
                var customerSelectedColumn = new List<CustomerImport.CustomerSelectedColumnContainer>();

                // The mapping is copied into the import library's own column container, field by
                // field, with the selected column or columns and the time zone.
                foreach (var field in selectedModel.Fields)
                {
                    customerSelectedColumn.Add(new CustomerImport.CustomerSelectedColumnContainer
                    {
                        CustomFieldType = field.CustomFieldType,
                        FieldType = field.FieldType,
                        Id = field.Id,
                        SelectedHeaderId = field.SelectedHeaderId,
                        SelectedHeaderIds = field.SelectedHeaderIds,
                        TimeZone = field.TimeZone,
                    });
                }

                try
                {
                    import = new CustomerImport().GetData(Session[SessionFileName].ToString(), modelForCutomerImport.HaveHeader, Convert.ToChar(modelForCutomerImport.MySeparator), customerSelectedColumn);
                    // The parsed result is cached only when parsing succeeded; a failure returns a
                    // message and leaves the cache empty, so the next call tries the file again.
                    Session.Add(SessionXmlFile, import);
                }
                catch (Exception)
                {
                    return Json(ControllerResources.CustomersController.TheFileCannotBeLoaded);
                }
            }
            else
            {
                import = (ImportXml)Session[SessionXmlFile];
            }

            // The import type chosen on the first form decides which checks run on the parsed
            // data; the error text comes back through the out parameter.
            var operationResult = import.CheckDataIntegration(out error, (ImportTypeEnum)modelForCutomerImport.ImportType);

            // The client gets the string "ok" on success and the error text otherwise, so it must
            // compare the returned value with "ok".
            if (operationResult.Type == MessageType.Success)
            {
                return Json("ok");
            }
            else
            {
                return Json(error);
            }
        }

        ///// <summary>
        ///// Start import process and show the import
        ///// </summary>
        ///// <returns>The View ImportProcess</returns>
        public ActionResult ImportData()
        {
            // Without a parsed file and a mapping there is nothing to import, so the user is sent
            // to the first step without a message.
            if (Session[SessionXmlFile] == null || Session[SessionCustomerSelectedModel] == null)
            {
                return RedirectToAction("Import");
            }

            var model = new CustomerImportTotalCountModel();
            // The total number of parsed customers is given to the progress page.
            model.TotalCount = ((ImportXml)Session[SessionXmlFile]).Customers.Count;

            return View(model);
        }

        /// <summary>
        /// Import the next batch of customers to DB
        /// </summary>
        /// <returns>Completion flag (-1 when all customers are imported) and the current number of imported customers</returns>
        public JsonResult ImportCutomersCount(int index, int? count)
        {

            // Each call imports a batch of 10 customers unless the client passes another count.
            var remainingCustomers = 10;
            if (count != null)
            {
                remainingCustomers = count.Value;
            }

            var modelForCutomerImport = (CustomerImportModel)Session[SessionCustomerImportModel];
            var training = (CustomerSelectedModel)Session[SessionCustomerSelectedModel];
            var importXmlFile = (ImportXml)Session[SessionXmlFile];
            // The import values are written back into the session, as ExtendSession does, so the
            // session stays alive between batches.
            Session[SessionCustomerImportModel] = modelForCutomerImport;
            Session[SessionCustomerSelectedModel] = training;
            Session[SessionXmlFile] = importXmlFile;

            // The client passes the starting index of the batch, and the import type from the
            // first form decides how each customer is written.
            var currentNr = importXmlFile.Import_Customers(index, remainingCustomers, (ImportTypeEnum)modelForCutomerImport.ImportType);
            // The returned number is compared with the total count: -1 tells the client that all
            // customers are done, 0 that it should ask for another batch; for example a returned
            // 25 with 25 parsed customers gives -1.
            var camount = importXmlFile.Customers.Count == currentNr ? -1 : 0;

            return Json(new
            {
                camount,
                currentnr = currentNr
            });
        }
        #endregion

        /// <summary>
        /// Method for uploads file via jsquery
        /// </summary>
        /// <param name="chunk">Chunk</param>
        /// <param name="name">Name</param>
        /// <param name="identifierForAsyncAttachments">Identifer for async</param>
        public string UploadImportAjax(int? chunk, string name, string identifierForAsyncAttachments)
        {
            // Only the first posted file of the request is passed on; the chunk number, name and
            // identifier let the import library put the pieces of one file together.
            var ci = new CustomerImport();

            HttpPostedFileBase file = Request.Files[0];

            return ci.UploadAttachmentAjax(chunk, name, identifierForAsyncAttachments, file, true);
        }

        /// <summary>
        /// Method to get the separator from csv file
        /// </summary>
        /// <param name="identifierForAsyncAttachments">IdentifierForAsyncAttachments</param>
        /// <param name="haveHeader">Have or have not header line </param>
        /// <returns>The detected separator or an empty string</returns>
        [HttpPost]
        public JsonResult GetSeparator(string identifierForAsyncAttachments, bool haveHeader)
        {
            var ci = new CustomerImport();
            // The files uploaded under this import's identifier are looked up; with none there is
            // no separator to detect, and the client receives an empty string.
            var attachmentFiles = ci.GetAttachmentsAjax(identifierForAsyncAttachments);

            if (attachmentFiles == null || attachmentFiles.Count == 0)
            {
                return Json("");
            }

            // The last uploaded file is copied under a new GUID name, and that copy's path is what
            // every later import step reads.
            var newFile = ci.CopyFile(identifierForAsyncAttachments, attachmentFiles.Last().FileName, Guid.NewGuid().ToString());
            Session[SessionFileName] = newFile;

            // Detection is told that the file has a header line; the haveHeader parameter is not
            // used here.
            var separator = ci.GetSeparator(newFile, true).ToString();
            // The null character means no separator was found; it is sent as an empty string so
            // the form field stays empty.
            if (separator == "\0")
            {
                separator = "";
            }

            return Json(separator);
        }

        /// <summary>
        /// Get a customer information
        /// </summary>
        /// <param name="customerId">Customer ID</param>
        /// <returns>HTML string</returns>
        [RequestorModuleAuthorize(Cancel = true)]
        [HttpPost]
        public PartialViewResult CustomerInfo(int customerId)
        {
            var customer = _customerService.Get(customerId);
            // A missing customer still gets the partial view, with a model whose name carries a
            // not-found text.
            if (customer == null)
            {
                return PartialView(new CustomerModel { Name = "Customer not found." });
            }
            var customerModel = new CustomerModel
            {
                Id = customerId,
                Name = customer.Name,
                Description = customer.Description,
                Disabled = customer.Disabled,
                Location = customer.Location,
                CustomerTimeZone = customer.TimeZone,
                Phones = customer.Phones.OrderBy(x => x.Index).Select(x => x.Phone).ToList(),
                Emails = customer.Emails.OrderBy(x => x.Index).Select(x => x.Email).ToList(),
                Web = customer.Web,
                StreetNo = customer.StreetNo,
                City = customer.City,
                PostalCode = customer.PostalCode,
                CountryCode = customer.CountryCode,
                HavePhoto = customer.Image != null,
                Notes = customer.CustomerDescriptions.Select(x => x.Text).ToList()
            };
            return PartialView("_CustomerInfo", customerModel);
        }

        /// <summary>
        /// Upload File via jsquery
        /// </summary>
        /// <param name="id">ID of Customer</param>
        public JsonResult UploadIcon(int id)
        {
            HttpPostedFileBase file = Request.Files[0];
            System.Drawing.Image img = null;
            
            // A request without a file, or with an empty one, is answered with the file-required
            // message.
            if (ModelState.IsValid && file != null && file.ContentLength > 0)
            {
                bool fileError = false;
                try
                {
                    // Image.FromStream throws ArgumentException for data that is not a readable
                    // image, which is reported as a wrong format.
                    img = System.Drawing.Image.FromStream(file.InputStream);
                }
                catch (ArgumentException)
                {
                    fileError = true;
                    return Json(new { success = false, message = ControllerResources.CustomersController.WrongFormat });
                }
                if (!fileError)
                {
                    // The image is resized and then always stored as PNG, whatever format was
                    // uploaded.
                    var resizedImage = ImageUtils.ResizeImage(img, 150, 30);
                    try
                    {
                        _customerService.UpdatePhoto(id, resizedImage, ImageFormat.Png);
                    }
                    catch (Exception e)
                    {
                        fileError = true;
                        // A failure while storing returns the exception's own message to the
                        // client.
                        return Json(new { success = false, message = e.Message });
                    }
                }
                if (!fileError)
                {
                    return Json(new { success = true });
                }
            }
            else
            {
                return Json(new { success = false, message = ControllerResources.CustomersController.FileIsRequired });
            }
            return Json(new { success = false, message = ControllerResources.CustomersController.FileIsRequired });
        }

        /// <summary>
        /// Delete Icon
        /// </summary>
        /// <param name="id">ID of Customer</param>
        /// <returns>True</returns>
        public JsonResult DeleteIcon(int id)
        {
            // The client receives true whenever no exception was thrown.
            _customerService.DeletePhoto(id);

            return Json(true);
        }

        /// <summary>
        /// Get a Icon and convert it to a FileStreamResult
        /// </summary>
        /// <param name="id">ID of Customer</param>
        /// <returns>FileStreamResult or Null</returns>
        public FileResult GetIcon(int id)
        {
            // The stored format comes back through the out parameter and gives the content type.
            var image = _customerService.GetPhoto(id, out ImageFormat format);
            
            if (image != null)
            {
                // The content type is built from the format's name in lower case, for example
                // ImageFormat.Png gives "image/png".
                return new FileStreamResult(new MemoryStream(image), String.Format("image/{0}", format.ToString().ToLower()));
            }

            // Without a stored photo the action returns null instead of a file.
            return null;
        }

        /// <summary>
        /// Post method for the disable action.
        /// </summary>
        /// <param name="id">ID of Customer</param>
        /// <returns>Redirect to edit action with customerModel object</returns>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Disable(int id)
        {
            // Disable passes true and Enable passes false; the value is stored directly as the
            // customer's Disabled flag.
            DisableOrEnableCustomer(id, true);
            return RedirectToAction("Edit", new { id });
        }

        /// <summary>
        /// Post method for the enable action. 
        /// </summary>
        /// <param name="id">ID of Customer</param>
        /// <returns>Redirect to edit action with customerModel object</returns>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Enable(int id)
        {
            DisableOrEnableCustomer(id, false);
            return RedirectToAction("Edit", new { id });
        }

        /// <summary>
        /// Loads the customer, sets its Disabled flag to the given value, and saves through the
        /// update service and the unit of work under the logged-in operator's key.
        /// </summary>
        private void DisableOrEnableCustomer(int id, bool enable)
        {
            var operatorLogged = MembershipR.GetUser();
            var customer = _customerService.Get(id);

            customer.Disabled = enable;
            _customerService.Update(customer, operatorLogged.UserProviderKey, ActionInterfaceSourceEnum.Web);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Export customers
        /// </summary>
        /// <returns>View</returns>
        public ActionResult Export()
        {
            // The export form lists every customer field in the order of its Index, with none
            // selected.
            var fieldModel = _customerFieldService.GetAllAsQueryable().OrderBy(or => or.Index).Select(sl => new CustomerExportFieldModel
                                                                                                        {
                                                                                                            Id = sl.Id,
                                                                                                            Title = sl.CustomFieldTitle,
                                                                                                            FieldType = sl.FieldType,
                                                                                                            CustomFieldType = sl.CustomFieldType
                                                                                                        }).ToList();

            return View(new CustomerExportModel { Fields = fieldModel });
        }

        /// <summary>
        /// Method Post for export
        /// </summary>
        /// <param name="model">Export customer model</param>
        [HttpPost]
        public ActionResult Export(CustomerExportModel model)
        {
            var user = MembershipR.GetUser();

            // At least one field must be selected unless the customer id column is exported; the
            // id alone is enough for a valid export.
            if (!model.Id)
            {
                if (!model.Fields.Any(an => an.Selected))
                {
                    ModelState.AddModelError("", ControllerResources.CustomersController.YouMustChooseAtLeastOneField);
                }
            }

            if (ModelState.IsValid)
            {
                var customers = _customerService.Query();
                
                // With the restriction on, a plain operator only exports customers in a customer
                // group that an operator group containing this user has access to; administrators
                // and super-operators export all customers.
                if (RequestorConfig.loadedConfig.Customer.RestrictOperatorsAccessToCustomers && user.IsOperator && !user.IsAdministrator && !user.IsSuperOperator)
                {
                    customers = customers.Where(w => w.CustomerGroups.Any(cg => cg.OperatorAccessToCustomerGroups.Any(oatcg => oatcg.OperatorGroup.Users.Any(u => u.UserProviderKey == user.UserProviderKey))));
                }
                                
                using (var mStream = new MemoryStream())
                {
                    // The writer is disposed before the bytes are taken, so its buffered text is
                    // flushed into the stream; Encoding.UTF8 makes it write a byte-order mark at
                    // the start.
                    using (var sWrtier = new StreamWriter(mStream, System.Text.Encoding.UTF8))
                    {
                        WriteHeader(sWrtier, model);
                        // WriteHeader and WriteData must walk the selected fields in the same
                        // order and leave out the same types, or values would fall under the wrong
                        // headings.
                        WriteData(sWrtier, model, customers.ToList());
                    }

                    return File(mStream.ToArray(), "text/csv", "Export-Customers.csv");
                }
            }

            // An export with no field selected returns the form with the model error.
            return View(model);
        }

        /// <summary>
        /// Method to Write the header in a file with the separator ';'
        /// </summary>
        /// <param name="streamWriter">SteamWriter</param>
        /// <param name="model">CustomerExportModel</param>
        private void WriteHeader(StreamWriter streamWriter, CustomerExportModel model)
        {
            // The separator is a semicolon, and the same character is used in WriteData.
            var separator = ';';
            var headerLine = "";

            // The id column, when chosen, always comes first, before the selected fields.
            if (model.Id)
            {
                WriteValue(ref headerLine, ModelResources.CustomerModels.ExportId, separator);
            }

            foreach (var field in model.Fields)
            {
                if (field.Selected)
                {
                    switch (field.FieldType)
                    {
                        // Domain, Group and OperatorGroupAccess fields get no column even when
                        // selected, and WriteData leaves out the same three.
                        case CustomerFieldTypeEnum.Domain:
                            continue;
                        case CustomerFieldTypeEnum.Group:
                            continue;
                        case CustomerFieldTypeEnum.OperatorGroupAccess:
                            continue;
                        case CustomerFieldTypeEnum.Name:
                            // Standard fields get fixed English headings, while a custom field
                            // uses its own title.
                            WriteValue(ref headerLine, "Company Name", separator);
                            continue;
                        case CustomerFieldTypeEnum.CompanyDomain:
                            WriteValue(ref headerLine, "Domain", separator);
                            continue;
                        case CustomerFieldTypeEnum.Email:
                            WriteValue(ref headerLine, "Emails", separator);
                            continue;
                        case CustomerFieldTypeEnum.Phone:
                            WriteValue(ref headerLine, "Phones", separator);
                            continue;
                        case CustomerFieldTypeEnum.Tags:
                            WriteValue(ref headerLine, "Tags", separator);
                            continue;
                        case CustomerFieldTypeEnum.TimeZone:
                            WriteValue(ref headerLine, "Timezone", separator);
                            continue;
                        case CustomerFieldTypeEnum.Www:
                            WriteValue(ref headerLine, "WWW", separator);
                            continue;
                        case CustomerFieldTypeEnum.Description:
                            WriteValue(ref headerLine, "Description", separator);
                            continue;
                        case CustomerFieldTypeEnum.City:
                            WriteValue(ref headerLine, "City", separator);
                            continue;
                        case CustomerFieldTypeEnum.StreetNumber:
                            WriteValue(ref headerLine, "Street number", separator);
                            continue;
                        case CustomerFieldTypeEnum.PostalCode:
                            WriteValue(ref headerLine, "ZIP", separator);
                            continue;
                        case CustomerFieldTypeEnum.CountryCode:
                            WriteValue(ref headerLine, "Country", separator);
                            continue;
                        case CustomerFieldTypeEnum.Custom:
                            WriteValue(ref headerLine, field.Title, separator);
                            continue;
                        default:
                            continue;
                    }
                }
            }

            // The separator that WriteValue appends after the last value is trimmed before the
            // line is written.
            streamWriter.WriteLine(headerLine.TrimEnd(';'));
        }

        /// <summary>
        /// Writes one line per customer with the values of the selected fields, in the same order
        /// and with the same fields left out as WriteHeader. Several values of one field (e-mails,
        /// phones, domains, tags) are joined with ", ".
        /// </summary>
        private void WriteData(StreamWriter streamWriter, CustomerExportModel model, List<Customer> customers)
        {
            var separator = ';';

            foreach (var customer in customers)
            {
                // Each customer's line starts empty and gets one value plus separator per exported
                // column.
                var line = "";

                if (model.Id)
                {
                    WriteValue(ref line, customer.Id.ToString(), separator);
                }

                foreach (var field in model.Fields.Where(wh => wh.Selected))
                {
                    switch (field.FieldType)
                    {
                        case CustomerFieldTypeEnum.Domain:
                        case CustomerFieldTypeEnum.Group:
                        case CustomerFieldTypeEnum.OperatorGroupAccess:
                            continue;
                        case CustomerFieldTypeEnum.Name:
                            WriteValue(ref line, customer.Name, separator);
                            continue;
                        case CustomerFieldTypeEnum.CompanyDomain:
                            // Several values of one field are joined into a single cell with ", ";
                            // the comma does not need quotes, because only the semicolon, a quote
                            // or a line break does.
                            WriteValue(ref line, string.Join(", ", customer.EmailDomains.Select(sl => sl.Domain)), separator);
                            continue;
                        case CustomerFieldTypeEnum.Email:
                            WriteValue(ref line, string.Join(", ", customer.Emails.OrderBy(x => x.Index).Select(x => x.Email)), separator);
                            continue;
                        case CustomerFieldTypeEnum.Phone:
                            WriteValue(ref line, string.Join(", ", customer.Phones.OrderBy(x => x.Index).Select(x => x.Phone)), separator);
                            continue;
                        case CustomerFieldTypeEnum.Tags:
                            WriteValue(ref line, string.Join(", ", customer.CustomerTags.Select(sl => sl.Tag.Name)), separator);
                            continue;
                        case CustomerFieldTypeEnum.TimeZone:
                            // A customer without a time zone gives a null id, which WriteValue
                            // writes as an empty value.
                            WriteValue(ref line, customer.TimeZone?.Id, separator);
                            continue;
                        case CustomerFieldTypeEnum.Www:
                            WriteValue(ref line, customer.Web, separator);
                            continue;
                        case CustomerFieldTypeEnum.Description:
                            WriteValue(ref line, customer.Description, separator);
                            continue;
                        case CustomerFieldTypeEnum.City:
                            WriteValue(ref line, customer.City, separator);
                            continue;
                        case CustomerFieldTypeEnum.StreetNumber:
                            WriteValue(ref line, customer.StreetNo, separator);
                            continue;
                        case CustomerFieldTypeEnum.PostalCode:
                            WriteValue(ref line, customer.PostalCode, separator);
                            continue;
                        case CustomerFieldTypeEnum.CountryCode:
                            WriteValue(ref line, customer.CountryCode, separator);
                            continue;
                        case CustomerFieldTypeEnum.Custom:
                            // A custom field's value is taken from the customer's stored data for
                            // that field id; a customer without such data gets an empty value.
                            var data = customer.CustomerFieldData.FirstOrDefault(fr => fr.CustomerFieldId == field.Id);
                            // The first value present is used, in this order: the chosen item's
                            // title, the text, the whole number, the decimal number, the date and
                            // the check box; numbers and dates are formatted with the current
                            // culture.
                            WriteValue(ref line, data == null ? null : data.CustomerFieldItem?.Title ?? data.TextBoxValue ?? data.LongValue?.ToString() ?? data.DoubleValue?.ToString() ?? data.DateValue?.ToString() ?? data.CheckBoxValue?.ToString(), separator);
                            continue;
                        default:
                            continue;
                    }
                }

                // Exactly one trailing separator is removed; for example "Acme;Oslo;" is written
                // as "Acme;Oslo".
                streamWriter.WriteLine(line.EndsWith(separator.ToString()) ? line.Substring(0, line.Length - 1) : line);
            }
        }

        /// <summary>
        /// Appends one CSV value and the separator; a value holding the separator, a quote or a line
        /// break is put in quotes (quotes inside doubled).
        /// </summary>
        private void WriteValue(ref string line, string value, char separator)
        {
            // A null value becomes an empty string, so the column is still written and later
            // columns keep their positions.
            value = value ?? "";
            if (value.IndexOfAny(new[] { separator, '"', '\r', '\n' }) >= 0)
            {
                // For example the value Say "hi"; now is written as "Say ""hi""; now", so the
                // semicolon and the quotes stay inside one cell.
                value = "\"" + value.Replace("\"", "\"\"") + "\"";
            }
            // The separator is always appended, and the caller removes the one after the last
            // value of the line.
            line += value + separator;
        }
    }
}
