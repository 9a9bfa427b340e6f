/*
 * Serves the document module: a tree of folders with per-folder access rules, holding documents
 * that are uploaded files, links, or references to files in Google Drive, OneDrive or Dropbox. An
 * upload arrives in chunks in a temporary area named by a client-held identifier
 * (UploadDocumentAjax). GetFileAndSave then copies each temporary file to permanent storage and
 * records a Document row; GetDocuments gives the view a fresh identifier for that batch. Most
 * write actions first load the folder and throw when the current user fails
 * CheckRuleAndParentRule. Folder saves take their rules from the parent or the form, and otherwise
 * walk the ancestors with CheckRule to list users who cannot reach them.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Linq.Expressions;
using System.Web;
using System.Web.Configuration;
using System.Web.Mvc;
using System.Web.UI.WebControls.WebParts;
using Requestor.Application.Core;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Documents;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;
using RequestorWebMVC.Models.Extensions;
using Document = Requestor.Domain.Model.Entities.Document;

namespace RequestorWebMVC.Controllers
{
    /// <summary>
    /// this class manage all method relative to document module. In this controller there isn't any control of getting documet without have rule on the parent folder.
    /// </summary>
    [ExtendedAuthorize]
    [RequestorModuleAuthorize]
    public class DocumentController : Controller
    {
        #region fields

        /// <summary>
        /// Services injected through the constructor and held for the request. _documentService
        /// reads and writes both folders and documents; the other three only turn ids chosen in the
        /// folder form into entities in SetAuthorization(FolderModel).
        /// </summary>
        private readonly IDocumentService _documentService;
        private readonly ICustomerService _customerService;
        private readonly IInternalGroupService _internalGroupService;
        private readonly IOperatorGroupService _operatorGroupService;

        #endregion

        #region ctor

        /// <summary>
        /// Stores the injected services. The controller keeps no other instance state, so each
        /// action works only through these services and the static MembershipR and
        /// DocumentAttachment helpers.
        /// </summary>
        public DocumentController(IDocumentService documentService, ICustomerService customerService, IInternalGroupService internalgroupService, IOperatorGroupService operatorGroupService)
        {
            _documentService = documentService;
            _customerService = customerService;
            _internalGroupService = internalgroupService;
            _operatorGroupService = operatorGroupService;
        }

        #endregion

        #region methods

        /// <summary>
        /// Re-renders the tree partial from the root folders returned by the service. No rule check
        /// is made in this action, so the view receives every root the service gives back.
        /// </summary>
        public PartialViewResult ReloadTree()
        {
            List<Folder> roots = _documentService.GetRoots();

            return PartialView("_TreeView", roots);
        }

        /// <summary>
        /// this method load the homepage  for document manager
        /// </summary>
        /// <returns>view</returns>
        public ActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// this method save the attachment on server and create a record on databse
        /// </summary>
        /// <param name="id">this id is the id folder</param>
        /// <param name="chunk">chunk</param>
        /// <param name="name">file name</param>
        /// <param name="identifierForAsyncAttachments">random guid to create temp folder</param>
        /// <returns>String to know status of uploaded</returns>
        public string UploadDocumentAjax(int id, int? chunk, string name, string identifierForAsyncAttachments)
        {
            // Only the first posted file is read, so the request must carry at least one file. The
            // indexer throws when the collection is empty.
            HttpPostedFileBase httpPostedFileBase = Request.Files[0];
            // Hands the chunk index and file name to the helper, which writes the piece into the
            // temporary area named by identifierForAsyncAttachments. Nothing reaches the database
            // here; GetFileAndSave does that once every chunk has arrived.
            DocumentAttachment.UploadAttachmentAjax(chunk, name, identifierForAsyncAttachments, httpPostedFileBase);
            // An empty string is the success signal. An exception from the helper ends the request
            // with an error instead.
            return "";
        }

        /// <summary>
        /// this method move the file on correct folder and create a reference on database
        /// </summary>
        /// <param name="identifierForAsyncAttachments">the random guid is asked because with that the system could get the temp file</param>
        /// <param name="id">the id of folder</param>
        /// <returns>Json "Ok" if have no problem</returns>
        public JsonResult GetFileAndSave(string identifierForAsyncAttachments, int id)
        {
            // The folder is checked before any temporary file is touched. When
            // CheckRuleAndParentRule fails, the whole batch is refused by the exception and no
            // Document is inserted.
            if (!MembershipR.GetUser().CheckRuleAndParentRule(_documentService.Get(id)))
                throw new Exception("I don't have rule for edit the document.");

            // Collects every file left in the temporary area for this identifier, so one call
            // saves all the files of the batch.
            List<FileInfo> files = DocumentAttachment.GetFiles(identifierForAsyncAttachments);
            foreach (FileInfo item in files)
            {
                // A new GUID per file is passed to CopyFile, so the stored name does not depend on
                // the uploaded name. Two uploads both called report.pdf therefore get different
                // RealFileName values.
                String guid = Guid.NewGuid().ToString();
                Attachment attachment = DocumentAttachment.CopyFile(identifierForAsyncAttachments, item.Name, guid);
                // FileName keeps the name the user sees and that GetAttachment offers on download.
                // RealFileName is the storage name returned by the copy, and
                // DocumentAttachment.LoadFile and DeleteFile need it later.
                Document doc = new Document
                {
                    ContentLength = (int)attachment.ContentLength,
                    ContentType = attachment.ContentType,
                    FileName = item.Name,
                    RealFileName = attachment.FileName,
                    FolderId = id,
                    UserProviderKey = MembershipR.GetUser().UserProviderKey,
                    DateAddUTC = DateTime.UtcNow,
                    Source = DocumentSourceEnum.Requestor
                };
                // Each file is inserted on its own. If a later insert fails, the documents
                // inserted before it remain.
                _documentService.InsertDocument(doc);
            }
            return Json("Ok");
        }

        /// <summary>
        /// delete a document
        /// </summary>
        /// <param name="id">Document id</param>
        /// <returns>Json(true)</returns>
        public JsonResult Delete(int id)
        {
            // Checks the rules of the folder that holds the document, not the document itself,
            // before removing it.
            if (!MembershipR.GetUser().CheckRuleAndParentRule(_documentService.GetDocument(id).Folder))
                throw new Exception("I don't have rule for edit the document.");

            // Only the database record is removed here. The DeleteDocument action also deletes the
            // stored file through DocumentAttachment.DeleteFile.
            _documentService.DeleteDocument(id);
            return Json(true);
        }

        /// <summary>
        /// this method search the document, check the rule to document's folder and restituite it if there aren't problems. from that action document were get to download it.
        /// </summary>
        /// <param name="id">document id</param>
        /// <returns>a generic file</returns>
        [OutputCache(Duration = 0)]
        public ActionResult GetAttachment(int id)
        {
            // Downloads one document. OutputCache with Duration 0 stops the response from being
            // cached, so rule changes take effect on the next request.
            MembershipUserR user = MembershipR.GetUser();
            Document attachment;
            // Any exception from the lookup or from the rule check, such as an unknown id, ends in
            // a null result. MVC renders that as an empty response rather than an error page.
            try
            {
                attachment = _documentService.GetDocument(id);
                // Reading needs only CheckRule on the document's folder. The edit actions use
                // CheckRuleAndParentRule instead.
                if (!user.CheckRule(attachment.Folder))
                {
                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
            if (attachment != null)
            {
               // LoadFile reads the whole stored file by its RealFileName into a byte array, and
               // the MemoryStream wraps it. FileStreamResult disposes the stream after writing it
               // to the response.
               FileStreamResult result = new FileStreamResult(new MemoryStream(DocumentAttachment.LoadFile(attachment.RealFileName)), attachment.ContentType);
               // Setting FileDownloadName makes the response an attachment, so the browser saves
               // the file under the original FileName and not under the GUID-based storage name.
               result.FileDownloadName = attachment.FileName;
                return result;
            }
            return null;
        }

        /// <summary>
        /// this method get the folder and finally give view to get the documents inside it.
        /// </summary>
        /// <param name="id">folder id</param>
        /// <returns></returns>
        public PartialViewResult GetDocuments(int id)
        {
            // Builds the documents pane for one folder. What the view receives depends on the read
            // rule for that folder.
            MembershipUserR user = MembershipR.GetUser();
            Folder folder = _documentService.Get(id);
            if (user.CheckRule(folder))
            {
                DocumentModel model = new DocumentModel();
                model.FolderId = id;
                // The new GUID matches the identifierForAsyncAttachments parameter of
                // UploadDocumentAjax and GetFileAndSave. Each render therefore starts a separate
                // temporary area for uploads into this folder.
                model.IdentifierForAsyncAttachments = Guid.NewGuid().ToString();
                return PartialView("_Documents", model);
            }
            else
            {
                // A user without the rule gets the same partial with no model, so the view must
                // cope with a null model.
                return PartialView("_Documents");
            }
        }

        /// <summary>
        /// this method directly create a reference for a link
        /// </summary>
        /// <param name="id">folder id</param>
        /// <param name="link">link of the file</param>
        /// <param name="name">file name</param>
        /// <param name="description">description of the file</param>
        /// <param name="date">date</param>
        /// <param name="time">time</param>
        /// <returns>Json(true)</returns>
        public JsonResult AddLinkDocument(int id, String link, String name, String description, string date, DateTime time)
        {
            // Adds a link document, with an optional small icon, to folder id.
            MembershipUserR user = MembershipR.GetUser();
            DateTime dateAddUtc;
            DateTime d = new DateTime();
            // When the date string parses, it is merged with the time by
            // TransformDateAndTime2DateTime and converted from the user's time zone to UTC. For
            // example, 10:30 local in a zone one hour ahead of UTC is stored as 09:30. The .Value
            // call requires the helper to return a value for a parsed date.
            if (DateTime.TryParse(date, out d))
            {
               dateAddUtc = TimeZoneInfo.ConvertTimeToUtc((DateTimeUtils.TransformDateAndTime2DateTime(d, time, false).Value), user.TimeZone);
            }
            else
            {
                // An empty or unparsable date falls back to the current UTC time, and then the
                // time argument is ignored.
                dateAddUtc = DateTime.UtcNow;
            }
            Folder folder = _documentService.Get(id);

            // The rule check comes after the date handling but before any posted image is read or
            // anything is inserted.
            if (!user.CheckRuleAndParentRule(folder))
                throw new Exception("I don't have rule for edit the document.");

            // Stays null when no image is posted, so the inserted link has no icon, and
            // DocumentsData reports HasIcon as false for it.
            byte[] document = null;
            if (Request.Files != null && Request.Files.Count > 0)
            {
                Image pic = null;
                HttpPostedFileBase f = Request.Files[0];
                if (f != null && f.ContentLength > 0)
                {
                    bool isError = false;
                    try
                    {
                        // Image.FromStream throws ArgumentException when the bytes are not an
                        // image the framework can decode. The catch below turns that into a
                        // WrongFormat reply instead of an exception.
                        pic = Image.FromStream(f.InputStream);
                    }
                    catch (ArgumentException)
                    {
                        isError = true;
                        // Error replies share the anonymous shape item1/item2/item3 with the
                        // success reply, so the client tests item1. Nothing has been inserted at
                        // this point.
                        return Json(new { item1 = false, item2 = 0, item3 = ControllerResources.DocumentController.WrongFormat }); 
                    } 
                    if (!isError)
                    {
                        // The picture is reduced by ResizeImageAndPanSquare with 16 as its size
                        // argument, so the stored icon stays small whatever the upload size was.
                        Image resized = ImageUtils.ResizeImageAndPanSquare(pic, 16);
                        try
                        { 
                            // The icon is stored as PNG bytes. GetIcon later serves them with the
                            // format that GetPhoto reports.
                            document = ImageUtils.ConvertImageToByteArray(resized, ImageFormat.Png);
                        }
                        catch (Exception e)
                        {
                            isError = true;
                            // A conversion failure returns its exception message as item3, again
                            // before anything is inserted.
                            return Json(new { item1 = false, item2 = 0, item3 = e.Message });
                        }
                    }
                }
            }



            // A link has no stored file, so ContentType and RealFileName stay empty. Source Link
            // and the URL in SourceUrl identify it, and UpdateDocument edits SourceUrl only for
            // this source.
            _documentService.InsertDocument(new Document
            {
                ContentType = null,
                DateAddUTC = dateAddUtc,
                Description = description,
                FolderId = id,
                UserProviderKey = user.UserProviderKey,
                Source = DocumentSourceEnum.Link,
                FileName = name,
                SourceUrl = link,
                Image = document
            });
            return Json(new { item1 = true });
        }

        /// <summary>
        /// this method update a document
        /// </summary>
        /// <param name="id">document id</param>
        /// <param name="name">filename</param>
        /// <param name="description">description</param>
        /// <param name="date">date</param>
        /// <param name="time">time</param>
        /// <param name="link">link</param>
        /// <param name="changeImage">bool if the user select a new picture</param>
        /// <param name="deleteImage">bool if the user delete the picture</param>
        /// <returns></returns>
        [HttpPost]
        public JsonResult UpdateDocument(int id, string name, string description, string date, DateTime time, string link, bool changeImage, bool deleteImage)
       {
            // Edits the name, description, date, link and icon of an existing document, with the
            // same date and image handling as AddLinkDocument.
            MembershipUserR user = MembershipR.GetUser();
            DateTime dateAddUtc;
            DateTime d = new DateTime();
            // Same conversion as in AddLinkDocument with the branches swapped. An empty or
            // unparsable date resets the document's date to now and does not keep the old one.
            if (!DateTime.TryParse(date, out d))
                dateAddUtc = DateTime.UtcNow;
            else
                dateAddUtc = TimeZoneInfo.ConvertTimeToUtc((DateTimeUtils.TransformDateAndTime2DateTime(d, time, false).Value), user.TimeZone);

            Document document = _documentService.GetDocument(id);

            // The document's folder must pass CheckRuleAndParentRule before any posted image is
            // read or any field is changed.
            if(!user.CheckRuleAndParentRule(document.Folder))
                throw new Exception("I don't have rule for edit the document.");

            // Stays null unless a valid image is posted. Together with changeImage below, this
            // decides whether the icon is replaced or cleared.
            byte[] documentImg = null;
            if (Request.Files!=null && Request.Files.Count > 0)
            {
                Image pic = null;
                HttpPostedFileBase f = Request.Files[0];
                if (f != null && f.ContentLength > 0)
                {
                    bool isError = false;
                    try
                    { 
                        pic = Image.FromStream(f.InputStream);
                    }
                    catch (ArgumentException)
                    {
                        isError = true;
                        // Returns before any field is assigned, so a bad image leaves the whole
                        // document unchanged and not only its icon.
                        return Json(new { item1 = false, item2 = 0, item3 = ControllerResources.DocumentController.WrongFormat }); 
                    } 
                    if (!isError)
                    {
                        // Same 16-size square reduction as for new links, so edited icons match
                        // new ones.
                        Image resized = ImageUtils.ResizeImageAndPanSquare(pic, 16);
                        try
                        { 
                            documentImg = ImageUtils.ConvertImageToByteArray(resized, ImageFormat.Png);
                        }
                        catch (Exception e)
                        {
                            isError = true;
                            return Json(new { item1 = false, item2 = 0, item3 = e.Message });
                        }
                    }
                }
            }
            
            // Name, description and date are overwritten on every call. The client must send the
            // current values even when only the icon changes.
            document.FileName = name;
            document.Description = description;
            document.DateAddUTC = dateAddUtc;
            // SourceUrl changes only for link documents. Uploaded and cloud documents keep their
            // stored URL whatever link is sent.
            if (document.Source == DocumentSourceEnum.Link)
                document.SourceUrl = link;
            // With changeImage true and no file posted, documentImg is still null, so the icon is
            // cleared.
            if (changeImage)
                document.Image = documentImg;
            // Runs after changeImage, so when both flags are true the icon ends up null and the
            // new picture is discarded.
            if (deleteImage)
                document.Image = null;
            _documentService.UpdateDocument(document);
            return Json(new { item1 = true });
        }

        /// <summary>
        /// this method create or update a folder
        /// </summary>
        /// <param name="model">FolderModel</param>
        /// <returns>a message if the operator setted the authorization for a child folder without  give at a him the authorization to his parent by using InheritsFromParentDocument</returns>
        [HttpPost]
        public JsonResult NewFolder(FolderModel model)
        {
            // Starts from an empty Folder for a create. When model.Id has a value, the stored
            // folder is loaded, checked and then edited in place.
            Folder newDocument = new Folder();
            if (model.Id != null)
            {
                newDocument = _documentService.Get(model.Id.Value);
                if (!MembershipR.GetUser().CheckRuleAndParentRule(newDocument))
                    throw new Exception("I don't have rule for that folder.");
            }
            newDocument.Description = model.Description;
            newDocument.InheritsFromParentDocument = model.InheritsFromParentDocument;
            newDocument.Name = model.Name;
            // Becomes false only when CheckRule finds users who lack access to an ancestor. It
            // picks between the "Ok" reply and the warning text.
            bool hasAuthorization = true;
            // Maps each ancestor folder that blocks access to the provider keys of the users it
            // blocks. CheckRule fills it.
            Dictionary<Folder, List<string>> usersCanNotGoToParent = new Dictionary<Folder, List<string>>();
            // A ParentId of -1 means no parent. NewOrEditFolder offers it as the "-" root with Id
            // -1 and also sends it for folders whose ParentId is null.
            if (model.ParentId == -1)
            {
                newDocument.ParentId = null;
                // A top-level folder has no parent to inherit from, so it always takes its rules
                // from the form, even when InheritsFromParentDocument is set.
                SetAuthorization(ref newDocument, model);
            }
            else
            {
                newDocument.ParentId = model.ParentId;
                if (model.InheritsFromParentDocument)
                {
                    Folder parent = _documentService.Get(model.ParentId);
                    // Copies the parent's groups, customers, users and flags. The result equals
                    // the parent's rules, so no ancestor check is run.
                    SetAuthorization(ref newDocument, parent);
                }
                else
                {
                    Folder parent = _documentService.Get(model.ParentId);
                    SetAuthorization(ref newDocument, model);
                    // Rules come from the form, then are compared with the parent chain. Any users
                    // who would lack access to an ancestor end up in usersCanNotGoToParent.
                    hasAuthorization = CheckRule(parent, newDocument, ref usersCanNotGoToParent);
                }
            }
            // The folder is saved even when hasAuthorization is false. The message below warns
            // about the problem but does not block the save.
            if (model.Id != null)
            {
                _documentService.Update(newDocument);
            }
            else
            {
                _documentService.Insert(newDocument);
            }

            if (!hasAuthorization)
            {
                // Builds one sentence per blocking ancestor from localized resource fragments.
                // Each sentence ends in an HTML line break, so the client must render the reply as
                // HTML.
                string message = "";
                foreach (KeyValuePair<Folder, List<string>> keyValuePair in usersCanNotGoToParent)
                {
                    message += ControllerResources.DocumentController.User + " ";
                    foreach (var user2 in keyValuePair.Value)
                    {
                        // Full names are joined with ", ". A user reached through two groups
                        // appears twice, because CheckRule keeps duplicates.
                        message += MembershipR.GetUserByUserProviderKey(user2).FullName + ", ";
                    }
                    // Removes the trailing ", " by cutting at the last comma. "A, B, " becomes "A,
                    // B". Earlier sentences end in "<br />", so the last comma always belongs to
                    // the current list.
                    message = message.Substring(0, message.LastIndexOf(","));
                    // Picks the singular or plural wording from the number of blocked users. For
                    // example, a single user uses Will and HasNot.
                    if (keyValuePair.Value.Count == 1)
                        message += " " + ControllerResources.DocumentController.Will;
                    else
                        message += " " + ControllerResources.DocumentController.Will2;
                    message += " " + ControllerResources.DocumentController.ToFolder + " " + model.Name + " " + ControllerResources.DocumentController.AccessDue + ":";
                    if (keyValuePair.Value.Count == 1)
                        message += " " + ControllerResources.DocumentController.HasNot;
                    else
                        message += " " + ControllerResources.DocumentController.HaveNot;
                    message += " " + ControllerResources.DocumentController.AccessToFolder + " " + keyValuePair.Key.Name + "<br />";
                }
                // Any reply other than "Ok" is the warning text, so the client tells success apart
                // by comparing with "Ok".
                return Json(message);
            }
            return Json("Ok");
        }

        /// <summary>
        /// this method check the authorization
        /// </summary>
        /// <param name="parent">current folder</param>
        /// <param name="model">folder to save</param>
        /// <param name="usersCanNotGoToParent">the users that create the error</param>
        /// <returns>bool</returns>
        private bool CheckRule(Folder parent, Folder model, ref Dictionary<Folder, List<string>> usersCanNotGoToParent)
        {
            // Compares the users the folder being saved would grant with the users of the parent,
            // then continues up the ancestors through parent.Parent. It stops at a folder whose
            // ParentId is null. An operators-only parent is checked first, and a parent with
            // restricted visibility second.
            if (parent.OperatorsOnly)
            {
                // When both folders are operators-only there is nothing to compare at this level,
                // so the result is that of the next ancestor, or true at the top.
                if (model.OperatorsOnly)
                {
                    return (parent.ParentId == null) || CheckRule(parent.Parent, model, ref usersCanNotGoToParent);
                }
                else
                {
                    // Collects the provider keys of every user the child folder grants, from
                    // operator groups, internal groups, customers and direct folder users.
                    // Duplicates are kept.
                    List<string> modelUsers =
                        model.OperatorGroups.SelectMany(sl => sl.Users).Select(sl => sl.UserProviderKey).ToList();
                    modelUsers.AddRange(
                        model.InternalGroups.SelectMany(sl => sl.Users).Select(sl => sl.UserProviderKey).ToList());
                    modelUsers.AddRange(
                        model.Customers.SelectMany(sl => sl.Users).Select(sl => sl.UserProviderKey).ToList());
                    modelUsers.AddRange(model.FolderUsers.Select(sl => sl.UserProviderKey));
                    // The same four sources for the parent. A user counts as reaching the parent
                    // if any of them lists that user.
                    List<string> parentUsers =
                        parent.OperatorGroups.SelectMany(sl => sl.Users).Select(sl => sl.UserProviderKey).ToList();
                    parentUsers.AddRange(
                        parent.InternalGroups.SelectMany(sl => sl.Users).Select(sl => sl.UserProviderKey).ToList());
                    parentUsers.AddRange(
                        parent.Customers.SelectMany(sl => sl.Users).Select(sl => sl.UserProviderKey).ToList());
                    parentUsers.AddRange(parent.FolderUsers.Select(sl => sl.UserProviderKey));
                    List<string> usersError = new List<string>();
                    // Under an operators-only parent, operators are exempt. Only non-operators
                    // missing from the parent's users are errors.
                    foreach (string user in modelUsers)
                    {
                        //Se l'utente inserito non è un operatore e non appartiene al padre lo considero un errore
                        if (!MembershipR.GetUserByUserProviderKey(user).IsOperator &&
                            parentUsers.FirstOrDefault(fr => fr == user) == null)
                        {
                            usersError.Add(user);
                        }
                    }
                    // Records this ancestor, then keeps climbing so that higher blocking folders
                    // are reported too. The result of that recursive call is ignored, because
                    // false is already decided.
                    if (usersError.Count > 0)
                    {
                        usersCanNotGoToParent.Add(parent, usersError);
                        if (parent.ParentId != null)
                        {
                            CheckRule(parent.Parent, model, ref usersCanNotGoToParent);
                        }
                        return false;
                    }
                }
            }
            // Also reached when an operators-only parent found no errors, so such a parent may
            // then be checked again for restricted visibility.
            if (parent.RestrictVisibility)
            {
                List<string> modelUsers =
                    model.OperatorGroups.SelectMany(sl => sl.Users).Select(sl => sl.UserProviderKey).ToList();
                modelUsers.AddRange(
                    model.InternalGroups.SelectMany(sl => sl.Users).Select(sl => sl.UserProviderKey).ToList());
                modelUsers.AddRange(
                    model.Customers.SelectMany(sl => sl.Users).Select(sl => sl.UserProviderKey).ToList());
                modelUsers.AddRange(model.FolderUsers.Select(sl => sl.UserProviderKey));
                List<string> parentUsers =
                   parent.OperatorGroups.SelectMany(sl => sl.Users).Select(sl => sl.UserProviderKey).ToList();
                parentUsers.AddRange(
                    parent.InternalGroups.SelectMany(sl => sl.Users).Select(sl => sl.UserProviderKey).ToList());
                parentUsers.AddRange(
                    parent.Customers.SelectMany(sl => sl.Users).Select(sl => sl.UserProviderKey).ToList());
                parentUsers.AddRange(parent.FolderUsers.Select(sl => sl.UserProviderKey));
                List<string> usersError = new List<string>();
                foreach (string user in modelUsers)
                {
                    // Here operators are not exempt. For example, a parent granting u1 and u2 and
                    // a child selecting u1 and u3 gives the error list [u3].
                    if (parentUsers.FirstOrDefault(fr => fr == user) == null)
                    {
                        usersError.Add(user);
                    }
                }
                if (usersError.Count > 0)
                {
                    // Each ancestor is visited at most once along the chain, so Add never meets a
                    // key that is already in the dictionary.
                    usersCanNotGoToParent.Add(parent, usersError);
                    if (parent.ParentId != null)
                    {
                        CheckRule(parent.Parent, model, ref usersCanNotGoToParent);
                    }
                    return false;
                }
            }
            else
            {
                // An unrestricted parent adds no condition, so the answer is that of the parent's
                // own ancestors, or true at the top.
                return (parent.ParentId == null) || CheckRule(parent.Parent, model, ref usersCanNotGoToParent);
            }
            // Reached when a restricted parent had no errors. It returns true without visiting
            // higher ancestors.
            return true;
        }

        /// <summary>
        /// this method get the view for create or edit a folder
        /// </summary>
        /// <param name="id">id of the editing folder, could be null</param>
        /// <param name="rootId">preselected parent, could be null</param>
        /// <returns></returns>
        public PartialViewResult NewOrEditFolder(int? id, int? rootId)
        {
            // Prepares the create or edit form. The parent picker gets a synthetic root named "-"
            // with Id -1 whose children are the real root folders.
            var model = new FolderModel();
            Folder root = new Folder() { Name = "-", Id = -1 };
            List<Folder> all = _documentService.GetRoots();
           
            root.Children = all;
            model.Documents = new List<Folder> { root};
            // Preselects rootId as the parent, or the "-" root when none is given.
            model.ParentId = rootId ?? -1;

            if (id != null)
            {
                // Edit mode loads the folder and requires CheckRuleAndParentRule on it before any
                // of its rules are shown.
                Folder folder = _documentService.Get(id.Value);
                if (!MembershipR.GetUser().CheckRuleAndParentRule(folder))
                    throw new Exception("I don't have rule for that folder.");

                // Each assigned item goes in twice: as a preselected list entry for the select
                // widget, and as a plain id list that posts back to SetAuthorization.
                model.Customers =
                    folder.Customers.Select(
                        s => new ExtendedSelectListItem { Value = s.Id.ToString(), Text = s.Name, Selected = true })
                        .ToList();
                model.SelectedCustomers = folder.Customers.Select(sl => sl.Id).ToList();
                model.Description = folder.Description;
                model.InheritsFromParentDocument = folder.InheritsFromParentDocument;
                model.InternalGroups =
                    folder.InternalGroups.Select(
                        s =>
                        new UserGroupsAjaxSelect2SelectListItem
                            {
                                Text = s.Name, 
                                Value = s.Id.ToString(), 
                                Color = s.Color,
                                Domain = (s.AdUserGroup != null) ? s.AdUserGroup.Domain : null,
                                Selected = true
                            }).
                    ToList();
                model.SelectedInternalGroups = folder.InternalGroups.Select(sl => sl.Id).ToList();
                model.Name = folder.Name;
                model.OperatorGroups =
                    folder.OperatorGroups.Select(
                        s =>
                        new UserGroupsAjaxSelect2SelectListItem
                        {
                            Text = s.Name,
                            Value = s.Id.ToString(),
                            Color = s.Color,
                            Domain = (s.AdUserGroup != null) ? s.AdUserGroup.Domain : null,
                            Selected = true,
                        }).ToList();
                model.SelectedOperatorGroups = folder.OperatorGroups.Select(sl => sl.Id).ToList();
                // A null ParentId maps to -1, which is the same top-level value that NewFolder
                // tests for.
                model.ParentId = folder.ParentId ?? -1;
                model.OnlyOperators = folder.OperatorsOnly;
                model.Id = folder.Id;
                model.RestrictVisibility = folder.RestrictVisibility;
                // Each direct folder user is resolved through MembershipR to build a list entry
                // that carries the user's details.
                model.Users =
                    folder.FolderUsers.Select(
                        s => new UsersAjaxSelect2SelectListItem(MembershipR.GetUserByUserProviderKey(s.UserProviderKey)) { Selected = true }).ToList();
                model.SelectedUsers = folder.FolderUsers.Select(sl=>sl.UserProviderKey).ToList();
                return PartialView("_NewOrEditFolder", model);
            }
            return PartialView("_NewOrEditFolder", model);
        }

        /// <summary>
        /// delete a document
        /// </summary>
        /// <param name="id">the id of the document</param>
        /// <returns>Ok</returns>
        [HttpPost]
        public JsonResult DeleteDocument(int id)
        {
            // Deletes both the stored file and the record, after checking the rules of the
            // document's folder.
            Document document = _documentService.GetDocument(id);
            if (!MembershipR.GetUser().CheckRuleAndParentRule(document.Folder))
                throw new Exception("I don't have rule for edit the document.");

            String fileName = document.RealFileName;
            // The file goes first. If DeleteFile throws, the record is not deleted.
            DocumentAttachment.DeleteFile(fileName);
            _documentService.DeleteDocument(id);
            return Json("Ok");

        }

        /// <summary>
        /// this method delete a folder
        /// </summary>
        /// <param name="id">folder id</param>
        /// <returns>Ok</returns>
        [HttpPost]
        public JsonResult DeleteFolder(int id)
        {
            // Deletes a folder together with the files and records of its documents.
            Folder folder = _documentService.Get(id);
            if (!MembershipR.GetUser().CheckRuleAndParentRule(folder))
                throw new Exception("I don't have rule for that folder.");

            if (folder.Documents != null && folder.Documents.Count>0)
            {
                // Copies the documents into a list first, because deleting through the service may
                // change the folder's own collection while it is being iterated.
                List<Document> docs = folder.Documents.ToList();
                // Walks from the last index to the first. Each document's file is removed, then
                // its record.
                for (int index = docs.Count-1; index >=0; index--)
                {
                    DocumentAttachment.DeleteFile(docs[index].RealFileName);
                    _documentService.DeleteDocument(docs[index].Id);
                }
            }
            // Only the folder record is deleted here. Child folders are not visited by this
            // action.
            _documentService.Delete(id);
            return Json("Ok");
        }

        /// <summary>
        /// this method returns the document list of a folder ordered by the requested column and, if a file name is given, filtered by it
        /// </summary>
        /// <param name="page"></param>
        /// <param name="rows"></param>
        /// <param name="sidx"></param>
        /// <param name="sord"></param>
        /// <param name="folderId"></param>
        /// <param name="FileName"></param>
        /// <returns>a JsonResult</returns>
        public JsonResult DocumentsData(int page, int rows, string sidx, string sord, int folderId, string FileName)
        {
            // Serves one page of a folder's documents as grid data. Viewing needs only CheckRule
            // on the folder.
            MembershipUserR user = MembershipR.GetUser();
            if (!user.CheckRule(_documentService.Get(folderId)))
                throw new Exception("I don't have rule for that folder.");

            var docs = _documentService.GetDocuments(folderId);
            
            // Keeps documents whose FileName contains the given text. An empty filter keeps all of
            // them.
            if (!String.IsNullOrEmpty(FileName))
                docs = docs.Where(dt => dt.FileName.Contains(FileName));

            // The grid's Date column has no stored field; it is computed below from DateAddUTC, so
            // sorting by it is redirected to DateAddUTC.
            if (sidx == "Date")
                sidx = "DateAddUTC";

            // System.Linq.Dynamic.Core parses the string, for example "DateAddUTC descending". Any
            // sord other than "asc" sorts descending.
            docs = docs
                .OrderBy(sidx + (sord != "asc" ? " descending" : ""));
          

            // Counts after the filter and before paging, so records and the page count cover every
            // match and not just this page.
            int total = docs.Count();

            // Page 3 with rows 10 skips 20 documents. ToList fetches the page before the
            // projection, so the projection, which calls MembershipR, GetImagePath and
            // TimeZoneInfo, runs in memory on at most rows items.
            var data =docs
                .Skip((page - 1) * rows)
                .Take(rows)
                .ToList()
                .Select(sl => new
                {
                    Id = sl.Id,
                    ContentLength = sl.ContentLength,
                    ContentType = sl.ContentType,
                    Description = sl.Description ?? "",
                    FolderId = sl.FolderId,
                    FileName = sl.FileName,
                    RealFileName = sl.RealFileName,
                    UserProviderKey = sl.UserProviderKey,
                    FullName = MembershipR.GetUserByUserProviderKey(sl.UserProviderKey)?.FullName,
                    Date = TimeZoneInfo.ConvertTimeFromUtc(sl.DateAddUTC,user.TimeZone).ToString(),
                    ImagePath = GetImagePath(sl, Path.GetExtension(sl.RealFileName)),
                    DateForEdit = String.Format("{0:o}", TimeZoneInfo.ConvertTimeFromUtc(sl.DateAddUTC, user.TimeZone).Date),
                    TimeForEdit = TimeZoneInfo.ConvertTimeFromUtc(sl.DateAddUTC, user.TimeZone).Hour + ":" + TimeZoneInfo.ConvertTimeFromUtc(sl.DateAddUTC, user.TimeZone).Minute,
                    Source = (int)sl.Source,
                    HasIcon = sl.Image != null,
                    SourceUrl = sl.SourceUrl
                });

            // total is the page count. For example, 25 records with rows 10 gives
            // Math.Ceiling(2.5), which is 3.
            var jsonData = new
            {
                page = page,
                total = Math.Ceiling((double)total / rows),
                records = total,
                rows = data
            };

            // DenyGet makes MVC refuse this JSON for GET requests, so the grid must request it
            // with POST.
            return Json(jsonData, JsonRequestBehavior.DenyGet);
        }

        public FileResult GetIcon(int id)
        {
            // Serves a document's stored icon after CheckRuleAndParentRule on its folder.
            MembershipUserR user = MembershipR.GetUser();
            Document document = _documentService.GetDocument(id);
            if (!user.CheckRuleAndParentRule(document.Folder))
                throw new Exception("I don't have rule for that folder.");

            ImageFormat imageFormat;
            MemoryStream memoryStream=new MemoryStream( _documentService.GetPhoto(id,out imageFormat));
           
            if (memoryStream == null)
            {
                return null;
            }
            // The content type comes from the reported ImageFormat. For example, Png becomes
            // "image/png".
            return new FileStreamResult(memoryStream, String.Format("image/{0}", imageFormat.ToString().ToLower()));
        }

        /// <summary>
        /// this method is used to give to a folder the same rule to a parent folder
        /// </summary>
        /// <param name="newDocument">the new document that will be save</param>
        /// <param name="parent">the parent folder</param>
        private void SetAuthorization(ref Folder newDocument, Folder parent)
        {
            // The groups and customers are the parent's own collection objects. Folder users are
            // rebuilt as new FolderUser objects that carry only the key, so no FolderUser object
            // is shared with the parent.
            newDocument.Customers = parent.Customers;
            newDocument.OperatorGroups = parent.OperatorGroups;
            newDocument.InternalGroups = parent.InternalGroups;
            newDocument.FolderUsers = parent.FolderUsers.Select(sl => new FolderUser
                {
                    UserProviderKey = sl.UserProviderKey
                }).ToList();
            newDocument.OperatorsOnly = parent.OperatorsOnly;
            newDocument.RestrictVisibility = parent.RestrictVisibility;
        }

        /// <summary>
        /// this method is used  to find all relationship between folder and his selected groups, customers and  group
        /// </summary>
        /// <param name="newDocument">folder</param>
        /// <param name="model">the model with all information</param>
        private void SetAuthorization(ref Folder newDocument, FolderModel model)
        {
            // Each collection is created if missing, then cleared, so the form's selection
            // replaces the previous rules instead of adding to them.
            if (newDocument.InternalGroups == null)
                newDocument.InternalGroups = new List<InternalGroup>();
            newDocument.InternalGroups.Clear();
            if (newDocument.Customers == null)
                newDocument.Customers = new List<Customer>();
            newDocument.Customers.Clear();
            if (newDocument.OperatorGroups == null)
                newDocument.OperatorGroups = new List<OperatorGroup>();
            newDocument.OperatorGroups.Clear();
            if (newDocument.FolderUsers == null)
                newDocument.FolderUsers = new List<FolderUser>();
            newDocument.FolderUsers.Clear();

            if (model.SelectedInternalGroups != null)
                foreach (int s in model.SelectedInternalGroups)
                {
                    // Each selected id is resolved through its service. The folder holds the
                    // entities and not the ids.
                    newDocument.InternalGroups.Add(_internalGroupService.Get(s));
                }

            if (model.SelectedOperatorGroups != null)
                foreach (int s in model.SelectedOperatorGroups)
                {
                    newDocument.OperatorGroups.Add(_operatorGroupService.Get(s));
                }

            if (model.SelectedCustomers != null)
                foreach (int s in model.SelectedCustomers)
                {
                    newDocument.Customers.Add(_customerService.Get(s));
                }
            if (model.SelectedUsers != null)
                foreach (string s in model.SelectedUsers)
                {
                    // FolderId is the model's Id, or 0 when the folder is new.
                    newDocument.FolderUsers.Add(new FolderUser { UserProviderKey = s, FolderId = model.Id ?? 0 });
                }

            newDocument.OperatorsOnly = model.OnlyOperators;
            newDocument.RestrictVisibility = model.RestrictVisibility;
        }

        /// <summary>
        /// this method return the image to show to user
        /// </summary>
        /// <param name="document">the document requested</param>
        /// <param name="extension">the extension</param>
        /// <returns>the image</returns>
        private string GetImagePath(Document document, string extension)
        {
            // Each table maps extensions to MIME types, but the tests below compare the document's
            // ContentType with the values only. The table order decides the icon when a value
            // matches.
            Dictionary<string, string> txt = new Dictionary<string, string> { { ".txt", "text/plain" } };

            Dictionary<string, string> pic = new Dictionary<string, string>
                    {
                        {".jpe","image/jpeg"},
                        {".jpeg", "image/jpeg"},
                        {".jpg", "image/jpeg"},
                        {".bmp", "image/bmp"},
                        {".png", "image/png"},
                        {".ico", "image/x-icon"}
                    };

            Dictionary<string, string> word = new Dictionary<string, string>
                {
                    {".dtd", "application/xml-dtd"},
                    {".doc", "application/msword"},
                    {".docx", "application/vnd.openxmlformats-officedocument.wordprocessingml.document"}
                };

            Dictionary<string, string> pdf = new Dictionary<string, string> { { ".pdf", "application/pdf" } };

            Dictionary<string, string> ppt = new Dictionary<string, string>
                {
                    {".potx", "application/vnd.openxmlformats-officedocument.presentationml.template"},
                    {".ppsx", "application/vnd.openxmlformats-officedocument.presentationml.slideshow"},
                    {".ppt", "application/vnd.ms-powerpoint"},
                    {".pptx", "application/vnd.openxmlformats-officedocument.presentationml.presentation"}
                };

            Dictionary<string, string> xls = new Dictionary<string, string>
                {
                    {".xls", "application/vnd.ms-excel"},
                    {".xlsb", "application/vnd.ms-excel.sheet.binary.macroEnabled.12"},
                    {".xlsx", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet"},
                    {".xltx", "application/vnd.openxmlformats-officedocument.spreadsheetml.template"}
                };

            Dictionary<string, string> zip = new Dictionary<string, string> { { ".zip", "application/zip" } };

            Dictionary<string, string> rar = new Dictionary<string, string> { { ".rar", "application/x-rar-compressed" } };

            Dictionary<string, string> ipt = new Dictionary<string, string> { { ".ipt", "image/x-ipt" } };

            Dictionary<string, string> dwfx = new Dictionary<string, string> { { ".dwfx", "model/vnd.dwfx+xps" } };

            Dictionary<string, string> dwf = new Dictionary<string, string> { { ".dwf", "drawing/x-dwf" } };

            Dictionary<string, string> dwg = new Dictionary<string, string> { { ".dwg", "application/x-autocad" } };

            Dictionary<string, string> family = new Dictionary<string, string>
                {
                    {".rft", "application/octet-stream"},
                    {".rvt", "application/octet-stream"},
                    {".rfa", "application/octet-stream"},
                    {".zip2", "application/octet-stream"}
                };


            // Only uploaded files get a local icon path. Their ContentType picks the icon group.
            if (document.Source == DocumentSourceEnum.Requestor)
            {

                // FirstOrDefault returning non-null serves as a membership test. A null
                // ContentType matches no table and falls through to unknown.png. For example,
                // "application/pdf" first matches the pdf table.
                if (word.Values.FirstOrDefault(fr => fr == document.ContentType) != null)
                {
                    return Url.Content("~/Images/Documents/word.png");
                }
                else if (pic.Values.FirstOrDefault(fr => fr == document.ContentType) != null)
                {
                    return Url.Content("~/Images/Documents/pictures.png");
                }
                else if (txt.Values.FirstOrDefault(fr => fr == document.ContentType) != null)
                {
                    return Url.Content("~/Images/Documents/txt.png");
                }
                else if (pdf.Values.FirstOrDefault(fr => fr == document.ContentType) != null)
                {
                    return Url.Content("~/Images/Documents/pdf.png");
                }
                else if (ppt.Values.FirstOrDefault(fr => fr == document.ContentType) != null)
                {
                    return Url.Content("~/Images/KnowledgeBase/PowerPoint.png");
                }
                else if (xls.Values.FirstOrDefault(fr => fr == document.ContentType) != null)
                {
                    return Url.Content("~/Images/Documents/xls.png");
                }
                else if (zip.Values.FirstOrDefault(fr => fr == document.ContentType) != null)
                {
                    return Url.Content("~/Images/Documents/zip.png");
                }
                else if (ipt.Values.FirstOrDefault(fr => fr == document.ContentType) != null)
                {
                    return Url.Content("~/Images/Documents/ipt.gif");
                }
                else if (dwfx.Values.FirstOrDefault(fr => fr == document.ContentType) != null)
                {
                    return Url.Content("~/Images/Documents/dwfx.gif");
                }
                else if (dwf.Values.FirstOrDefault(fr => fr == document.ContentType) != null)
                {
                    return Url.Content("~/Images/Documents/dwf.gif");
                }
                else if (dwg.Values.FirstOrDefault(fr => fr == document.ContentType) != null)
                {
                    return Url.Content("~/Images/Documents/dwg.gif");
                }
                else if (rar.Values.FirstOrDefault(fr => fr == document.ContentType) != null)
                {
                    return Url.Content("~/Images/KnowledgeBase/Rar.png");
                }
                else if (family.Values.FirstOrDefault(fr => fr == document.ContentType) != null)
                {
                    // All four family entries share application/octet-stream, so the file
                    // extension tells them apart. Any other octet-stream file leaves the switch
                    // and gets unknown.png.
                    switch (extension.ToLower())
                    {
                        case ".rft":
                            {
                                return Url.Content("~/Images/Documents/rft.gif");
                            }
                        case ".rvt":
                            {
                                return Url.Content("~/Images/Documents/rvt.gif");
                            }
                        case ".rfa":
                            {
                                return Url.Content("~/Images/Documents/rfa.gif");
                            }
                        case ".zip2":
                            {
                                return Url.Content("~/Images/Documents/zip.png");
                            }
                    }
                }
                return Url.Content("~/Images/Documents/unknown.png");
            }
            // Cloud documents use the icon URL stored when they were saved.
            if (document.Source == DocumentSourceEnum.GoogleDrive || document.Source == DocumentSourceEnum.OneDrive || document.Source == DocumentSourceEnum.Dropbox)
            {
                return document.SourceIconUrl;
            }
            // Any other source gets this fixed text in place of an image path.
            return "ERROR: BAD TYPE";
        }

        /// <summary>
        /// this method save the document after upload it from Google Drive
        /// </summary>
        /// <param name="folderId">the folder id</param>
        /// <param name="fileName">the filename</param>
        /// <param name="fileId">the gooogle drive id</param>
        /// <param name="contentLength">the content length</param>
        /// <param name="mimeType">the mimi type</param>
        /// <param name="url">the link of the file</param>
        /// <param name="iconUrl">the Google drive icon of the file</param>
        /// <returns>Json(true)</returns>
        [HttpPost]
        public JsonResult SaveGooglDriveFile(int folderId, string fileName, string fileId, int contentLength, string mimeType, string url, string iconUrl)
        {
            // Records a Google Drive file without copying its content, after
            // CheckRuleAndParentRule on the target folder.
            MembershipUserR user = MembershipR.GetUser();
            if (!user.CheckRuleAndParentRule(_documentService.Get(folderId)))
                throw new Exception("I don't have rule for edit the document.");

            // The Drive file id goes into RealFileName and the MIME type into ContentType.
            // Download and icon display rely on SourceUrl and SourceIconUrl instead of local
            // storage.
            _documentService.InsertDocument(new Document
                {
                    DateAddUTC = DateTime.UtcNow,
                    FolderId = folderId,
                    Source = DocumentSourceEnum.GoogleDrive,
                    UserProviderKey = user.UserProviderKey,
                    FileName = fileName,
                    RealFileName = fileId,
                    ContentLength = contentLength,
                    ContentType = mimeType,
                    SourceUrl = url,
                    SourceIconUrl = iconUrl
                });
            return Json(true);
        }

        /// <summary>
        /// this method save the document from Microsoft Ondrive
        /// </summary>
        /// <param name="folderId">folder id</param>
        /// <param name="fileName">the file id</param>
        /// <param name="contentLength">the content length</param>
        /// <param name="url">the file url</param>
        /// <param name="iconUrl">the On Drive icon link</param>
        /// <returns>Json(true)</returns>
        [HttpPost]
        public JsonResult SaveOneDriveFile(int folderId, string fileName, int contentLength, string url, string iconUrl)
        {
            // Records a OneDrive file by URL after the same folder check. No file id or content
            // type is stored.
            MembershipUserR user = MembershipR.GetUser();
            if (!user.CheckRuleAndParentRule(_documentService.Get(folderId)))
                throw new Exception("I don't have rule for edit the document.");

            _documentService.InsertDocument(new Document
                {
                    DateAddUTC = DateTime.UtcNow,
                    FolderId = folderId,
                    Source = DocumentSourceEnum.OneDrive,
                    UserProviderKey = user.UserProviderKey,
                    FileName = fileName,
                    ContentLength = contentLength,
                    SourceUrl = url,
                    SourceIconUrl = iconUrl
                });
            return Json(true);
        }

        /// <summary>
        /// this methos save the document selected from Dropbox
        /// </summary>
        /// <param name="folderId">the folder id</param>
        /// <param name="fileName">the file name</param>
        /// <param name="contentLength">the content length</param>
        /// <param name="url">the url</param>
        /// <param name="iconUrl">drop box icon link</param>
        /// <returns>Json(true)</returns>
        [HttpPost]
        public JsonResult SaveDropBoxFile(int folderId, string fileName, int contentLength, string url, string iconUrl)
        {
            // Records a Dropbox file by URL after the same folder check, storing the same fields
            // as the OneDrive action.
            MembershipUserR user = MembershipR.GetUser();
            if (!user.CheckRuleAndParentRule(_documentService.Get(folderId)))
                throw new Exception("I don't have rule for edit the document.");

            _documentService.InsertDocument(new Document
                {
                    DateAddUTC = DateTime.UtcNow,
                    FolderId = folderId,
                    Source = DocumentSourceEnum.Dropbox,
                    UserProviderKey = user.UserProviderKey,
                    FileName = fileName,
                    ContentLength = contentLength,
                    SourceUrl = url,
                    SourceIconUrl = iconUrl
                });
            return Json(true);
        }

        /// <summary>
        /// this method find the configuration for the document module - View
        /// </summary>
        /// <returns>View DocumentSetting Model</returns>
        [ExtendedAuthorize(Roles = "Administrator,Operator")]
        public ActionResult Settings()
        {
            // The form is filled from the configuration already loaded in memory, not read again
            // from storage.
            DocumentSettings model = new DocumentSettings();
            model.HomepageText = RequestorConfig.loadedConfig.Document.HomepageText;
            return View(model);
        }

        /// <summary>
        /// this method save the configuration for the document module
        /// </summary>
        /// <param name="model"></param>
        /// <returns>redirect to Index</returns>
        [ExtendedAuthorize(Roles = "Administrator,Operator")]
        [HttpPost]
        [ValidateInput(false)]
        public ActionResult Settings(DocumentSettings model)
        {
            // Changes the static configuration shared by every request, then saves it.
            // ValidateInput(false) lets HomepageText contain HTML markup.
            RequestorConfig.loadedConfig.Document.HomepageText = model.HomepageText;
            RequestorConfig.loadedConfig.Save();
            return RedirectToAction("Index");
        }
        #endregion
    }
}
