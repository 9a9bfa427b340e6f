/*
 * Creates, edits and deletes knowledge-base articles and their attachment files. The GET actions
 * build a KnowledgeBaseArticleModel and call FillLists for the view's lists. The POST actions copy
 * the model onto a KbArticle with SetArticle, attach files with AddAttachments and hand the
 * article to the knowledge-base service. Files are uploaded before the form is posted, through
 * UploadAttachmentAjax, under an identifier string that FillLists puts into the model and
 * AddAttachments later reads back. Edit also replaces the article's Lucene entry, and deleting an
 * article or an attachment removes the stored file before the record.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Requestor.Application.Core.Export;
using Requestor.Application.Core.KnowledgeBase;
using Requestor.Application.Core.LuceneStuff;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;
using RequestorWebMVC.Models.Extensions;

namespace RequestorWebMVC.Controllers
{
    /// <summary>
    /// Writes, edits and deletes knowledge-base articles: the article form (the precompiled
    /// KnowledgeBaseArticle/_Article view), the category page's grid actions and the ticket's
    /// "solution to the knowledge base" (TicketsController puts the text into TempData).
    /// </summary>
    [ExtendedAuthorize(Roles = "Administrator,Operator")]
    [RequestorModuleAuthorize]
    public class KnowledgeBaseArticleController : Controller
    {
        private const string ARTICLE_VIEW = "~/Areas/Precompiled/Views/KnowledgeBaseArticle/_Article.cshtml";

        /// <summary>
        /// Only DeleteAttachment calls SaveChanges on this unit of work; the other writes in this
        /// class go through calls on the knowledge-base service.
        /// </summary>
        private IUnitOfWork _unitOfWork;
        private IKnowledgeBaseService _knowledgeBaseService;
        private IInternalGroupService _internalGroupService;
        private IOperatorGroupService _operatorGroupService;
        private ICustomerService _customerService;

        public KnowledgeBaseArticleController(IUnitOfWork unitOfWork,
            IKnowledgeBaseService knowledgeBaseService,
            IInternalGroupService internalGroupService,
            IOperatorGroupService operatorGroupService,
            ICustomerService customerService)
        {
            _unitOfWork = unitOfWork;
            _knowledgeBaseService = knowledgeBaseService;
            _internalGroupService = internalGroupService;
            _operatorGroupService = operatorGroupService;
            _customerService = customerService;
        }

        /// <summary>
        /// Empty article form. Title, text and introduction come from TempData, and "as string"
        /// yields null for a missing entry, so a plain visit leaves them null; the keys must match
        /// exactly the ones the writer sets. categoryId preselects the main category: New(5) gives
        /// CategoryId 5 and New() gives 0. Visibility starts at Everyone, and rights inherit from
        /// the category.
        /// </summary>
        public ViewResult New(int? categoryId)
        {
            KnowledgeBaseArticleModel model = new KnowledgeBaseArticleModel
            {
                Title = TempData["KnowledgeBaseArticleTitle"] as string,
                TextHtml = TempData["KnowledgeBaseArticleText"] as string,
                Introduction = TempData["KnowledgeBaseArticleIntrodution"] as string,
                CategoryId = categoryId ?? 0,
                VisibilityType = (int)KnowledgeBaseVisibilityTypeEnum.Everyone,
                InheritsFromParentDocument = true
            };
            // There is no article yet, so FillLists lists no existing attachments.
            FillLists(model, null);
            return View(model);
        }

        /// <summary>
        /// ValidateInput(false) lets the HTML body posted in TextHtml through ASP.NET request
        /// validation.
        /// </summary>
        [HttpPost]
        [ValidateInput(false)]
        public ActionResult New(KnowledgeBaseArticleModel model)
        {
            // The select lists are not posted back, so they are rebuilt before the redisplay.
            // FillLists also sets a new IdentifierForAsyncAttachments, so the redisplayed form
            // uploads under a new key.
            if (!ModelState.IsValid)
            {
                FillLists(model, null);
                return View(model);
            }

            // The current user becomes the author. CreatedUTC is set only here; Edit touches only
            // the LastUpdated fields.
            MembershipUserR user = MembershipR.GetUser();
            KbArticle article = new KbArticle
            {
                CreatedUTC = DateTime.UtcNow,
                AuthorUserProviderKey = user.UserProviderKey,
                AuthorFullname = user.FullName,
                Attachments = new List<KbArticleAttachment>()
            };
            // SetArticle fills fields, categories, related articles and rights, and AddAttachments
            // adds the uploaded files. The whole graph then goes to InsertArticle in one call,
            // with a null flag list sent as an empty one.
            SetArticle(article, model);
            AddAttachments(article, model.IdentifierForAsyncAttachments);

            _knowledgeBaseService.InsertArticle(article, model.SelectedFlags ?? new List<string>());

            this.ShowMessage(ModelResources.SupportCentreModels.KnowledgeBaseArticle + ": " + article.Title, MessageType.Success);
            // article.Id is read for the redirect only after InsertArticle has run.
            return RedirectToAction("Article", "KnowledgeBase", new { id = article.Id });
        }

        public ActionResult Edit(int id)
        {
            KbArticle article = _knowledgeBaseService.GetArticle(id);
            if (article == null)
            {
                this.ShowMessage(ControllerResources.KnowledgeBaseController.TheArticleDoesNotExist, MessageType.Error);
                return RedirectToAction("Index", "KnowledgeBase");
            }

            // CategoriesId holds only the extra categories, since the main one stays in
            // CategoryId. For example, categories {3, 7, 9} with main 7 give CategoriesId [3, 9],
            // and below AnotherCategories becomes true.
            KnowledgeBaseArticleModel model = new KnowledgeBaseArticleModel
            {
                Id = article.Id,
                Title = article.Title,
                TitleForTree = article.TitleForTree,
                Introduction = article.Introduction,
                TextHtml = article.TextHtml,
                CategoryId = article.MainCategoryId,
                CategoriesId = article.Categories.Select(sl => sl.Id).Where(wh => wh != article.MainCategoryId).ToList(),
                SelectedFlags = article.Flags.Select(sl => sl.Name).ToList(),
                Draft = article.Draft,
                Recommended = article.Recommended,
                InheritsFromParentDocument = article.InheritsFromParentDocument,
                VisibilityType = (int)article.Visibility,
                SelectedOperatorGroups = article.OperatorGroups.Select(sl => sl.Id).ToList(),
                SelectedInternalGroups = article.InternalGroups.Select(sl => sl.Id).ToList(),
                SelectedCustomers = article.Customers.Select(sl => sl.Id).ToList(),
                SelectedUsers = article.KbArticleUsers.Select(sl => sl.UserProviderKey).ToList(),
                ArticleIsAdd = article.Articles.Select(sl => sl.Id).ToList()
            };
            model.AnotherCategories = model.CategoriesId.Count > 0;
            FillLists(model, article);
            return View(model);
        }

        [HttpPost]
        [ValidateInput(false)]
        public ActionResult Edit(KnowledgeBaseArticleModel model)
        {
            // A missing Id counts as a missing article. The article is loaded before validation,
            // so an invalid form can still redisplay its existing attachments.
            KbArticle article = model.Id.HasValue ? _knowledgeBaseService.GetArticle(model.Id.Value) : null;
            if (article == null)
            {
                this.ShowMessage(ControllerResources.KnowledgeBaseController.TheArticleDoesNotExist, MessageType.Error);
                return RedirectToAction("Index", "KnowledgeBase");
            }
            if (!ModelState.IsValid)
            {
                FillLists(model, article);
                return View(model);
            }

            MembershipUserR user = MembershipR.GetUser();
            // Edit stamps the LastUpdated fields and leaves the creation data as it was.
            article.LastUpdatedUTC = DateTime.UtcNow;
            article.LastUpdatedUserProviderKey = user.UserProviderKey;
            article.LastUpdatedFullname = user.FullName;
            SetArticle(article, model);
            AddAttachments(article, model.IdentifierForAsyncAttachments);

            _knowledgeBaseService.UpdateArticle(article, model.SelectedFlags ?? new List<string>());
            // The search index entry is replaced by deleting and re-adding it, built from the
            // article as it was just updated.
            LuceneKnowledgeBaseIndexer.DeleteArticle(article.Id);
            LuceneKnowledgeBaseIndexer.NewArticle(article);

            this.ShowMessage(ModelResources.SupportCentreModels.KnowledgeBaseArticle + ": " + article.Title, MessageType.Success);
            return RedirectToAction("Article", "KnowledgeBase", new { id = article.Id });
        }

        /// <summary>
        /// Grid delete, answered as JSON with Success and Message. Each attachment's file and
        /// record are removed before the article itself.
        /// </summary>
        public JsonResult Delete(int id)
        {
            KbArticle article = _knowledgeBaseService.GetArticle(id);
            if (article == null)
            {
                return Json(new { Success = false, Message = ControllerResources.KnowledgeBaseController.TheArticleDoesNotExist }, JsonRequestBehavior.AllowGet);
            }

            // The title is kept for the message, because the article is deleted below.
            string title = article.Title;
            // ToList iterates a copy, so the loop is not affected if deleting an attachment
            // changes article.Attachments.
            foreach (var attachment in article.Attachments.ToList())
            {
                DeleteAttachmentFile(attachment);
                _knowledgeBaseService.DeleteAttachment(attachment.Id);
            }
            _knowledgeBaseService.DeleteArticle(id);

            return Json(new { Success = true, Message = GlobalResources.Global.Delete + ": " + title }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// PDF download named after the id, for example article-42.pdf; an unknown id gets 404.
        /// </summary>
        public ActionResult ExportToPdf(int id)
        {
            KbArticle article = _knowledgeBaseService.GetArticle(id);
            if (article == null)
            {
                return HttpNotFound();
            }
            return new PdfArticleExportActionResult(article, "article-" + article.Id + ".pdf");
        }

        public ActionResult GetAttachment(int id)
        {
            KbArticleAttachment attachment = _knowledgeBaseService.GetAttachment(id);
            if (attachment == null)
            {
                return HttpNotFound();
            }
            // The bytes are read by the stored FileName, the name CopyFile returned in
            // AddAttachments. The download offers RealFileName, the name the file was uploaded
            // with.
            return new FileStreamResult(new MemoryStream(KnowledgeBaseAttachments.LoadFile(attachment.FileName)), attachment.ContentType)
            {
                FileDownloadName = attachment.RealFileName
            };
        }

        [HttpPost]
        public JsonResult DeleteAttachment(int id)
        {
            KbArticleAttachment attachment = _knowledgeBaseService.GetAttachment(id);
            if (attachment == null)
            {
                return Json(false);
            }
            DeleteAttachmentFile(attachment);
            _knowledgeBaseService.DeleteAttachment(id);
            _unitOfWork.SaveChanges();
            return Json(true);
        }

        [HttpPost]
        public string UploadAttachmentAjax(int? chunk, string name, string identifierForAsyncAttachments)
        {
            HttpPostedFileBase file = Request.Files[0];
            return KnowledgeBaseAttachments.UploadAttachmentAjax(chunk, name, identifierForAsyncAttachments, file);
        }

        /// <summary>
        /// Copies the form onto the article for both New and Edit. Every relation collection
        /// (categories, related articles, groups, customers, users) is cleared and rebuilt, so the
        /// model is the complete new state and entries it does not send are removed.
        /// </summary>
        private void SetArticle(KbArticle article, KnowledgeBaseArticleModel model)
        {
            article.Title = model.Title;
            article.TitleForTree = model.TitleForTree;
            article.Introduction = model.Introduction;
            article.TextHtml = model.TextHtml;
            // TextPlain replaces each tag with a space and then decodes entities. For example,
            // "<p>A&amp;B</p>" gives " A&B ".
            article.TextPlain = model.TextHtml == null ? null : HttpUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Replace(model.TextHtml, "<[^>]*>", " "));
            article.Draft = model.Draft;
            article.Recommended = model.Recommended;
            article.MainCategoryId = model.CategoryId;

            // The main category is always included. Extras count only when AnotherCategories is
            // set, and Distinct drops repeats: main 4 with extras [4, 6, 6] gives categories 4 and
            // 6.
            List<int> categoryIds = new List<int> { model.CategoryId };
            if (model.AnotherCategories && model.CategoriesId != null)
            {
                categoryIds.AddRange(model.CategoriesId.Where(wh => wh != model.CategoryId));
            }
            // A new article can have null collections, hence the initialisation before Clear.
            if (article.Categories == null)
                article.Categories = new List<KbCategory>();
            article.Categories.Clear();
            foreach (int categoryId in categoryIds.Distinct())
            {
                article.Categories.Add(_knowledgeBaseService.GetCategory(categoryId));
            }

            if (article.Articles == null)
                article.Articles = new List<KbArticle>();
            article.Articles.Clear();
            // Unknown ids and the article's own id are skipped, so this method never makes an
            // article relate to itself.
            foreach (int articleId in model.ArticleIsAdd ?? new List<int>())
            {
                KbArticle related = _knowledgeBaseService.GetArticle(articleId);
                if (related != null && related.Id != article.Id)
                    article.Articles.Add(related);
            }

            if (article.OperatorGroups == null)
                article.OperatorGroups = new List<OperatorGroup>();
            if (article.InternalGroups == null)
                article.InternalGroups = new List<InternalGroup>();
            if (article.Customers == null)
                article.Customers = new List<Customer>();
            if (article.KbArticleUsers == null)
                article.KbArticleUsers = new List<KbArticleUser>();
            article.OperatorGroups.Clear();
            article.InternalGroups.Clear();
            article.Customers.Clear();
            article.KbArticleUsers.Clear();

            article.InheritsFromParentDocument = model.InheritsFromParentDocument;
            // With inheritance, the model's selections and VisibilityType are ignored and the main
            // category's groups, customers, users and visibility are copied. Each user becomes a
            // new KbArticleUser row pointing back at this article.
            if (model.InheritsFromParentDocument)
            {
                // The main category's rights, as KnowledgeBaseService gives a category's articles.
                KbCategory category = _knowledgeBaseService.GetCategory(model.CategoryId);
                foreach (var group in category.OperatorGroups)
                    article.OperatorGroups.Add(group);
                foreach (var group in category.InternalGroups)
                    article.InternalGroups.Add(group);
                foreach (var customer in category.Customers)
                    article.Customers.Add(customer);
                foreach (var categoryUser in category.KbCategoryUsers)
                    article.KbArticleUsers.Add(new KbArticleUser { UserProviderKey = categoryUser.UserProviderKey, KbArticle = article });
                article.Visibility = category.Visibility;
            }
            else
            {
                // Without inheritance, the rights are the ids chosen in the form, each looked up
                // by its service, and VisibilityType is cast to the enum.
                foreach (int id in model.SelectedOperatorGroups ?? new List<int>())
                    article.OperatorGroups.Add(_operatorGroupService.Get(id));
                foreach (int id in model.SelectedInternalGroups ?? new List<int>())
                    article.InternalGroups.Add(_internalGroupService.Get(id));
                foreach (int id in model.SelectedCustomers ?? new List<int>())
                    article.Customers.Add(_customerService.Get(id));
                foreach (string userProviderKey in model.SelectedUsers ?? new List<string>())
                    article.KbArticleUsers.Add(new KbArticleUser { UserProviderKey = userProviderKey, KbArticle = article });
                article.Visibility = (KnowledgeBaseVisibilityTypeEnum)model.VisibilityType;
            }
        }

        /// <summary>
        /// Turns the files uploaded under the identifier into attachments; a null or empty
        /// identifier adds nothing. Each file is copied under a new GUID, and the stored name is
        /// what CopyFile returns, while RealFileName keeps the uploaded name. IsImage is true for a
        /// type such as image/png and false for a null type.
        /// </summary>
        private void AddAttachments(KbArticle article, string identifierForAsyncAttachments)
        {
            if (string.IsNullOrEmpty(identifierForAsyncAttachments))
                return;
            if (article.Attachments == null)
                article.Attachments = new List<KbArticleAttachment>();

            foreach (var file in KnowledgeBaseAttachments.GetAttachmentsAjax(identifierForAsyncAttachments))
            {
                string fileName = KnowledgeBaseAttachments.CopyFile(identifierForAsyncAttachments, file.FileName, Guid.NewGuid().ToString());
                article.Attachments.Add(new KbArticleAttachment
                {
                    FileName = fileName,
                    RealFileName = file.FileName,
                    ContentType = file.ContentType,
                    ContentLength = file.ContentLength,
                    IsImage = file.ContentType != null && file.ContentType.StartsWith("image/")
                });
            }
        }

        /// <summary>
        /// An IOException while deleting is ignored so that the database record can still be
        /// removed; other exceptions propagate.
        /// </summary>
        private static void DeleteAttachmentFile(KbArticleAttachment attachment)
        {
            try
            {
                KnowledgeBaseAttachments.DeleteFile(attachment.FileName);
            }
            catch (IOException)
            {
                // the file is gone already
            }
        }

        /// <summary>
        /// Fills everything the view shows but the form does not post back: category trees and
        /// lists, tags, candidate related articles, existing attachments, a fresh upload identifier
        /// and the display items of the selected rights. The article is null for a new article.
        /// </summary>
        private void FillLists(KnowledgeBaseArticleModel model, KbArticle article)
        {
            MembershipUserR user = MembershipR.GetUser();

            // The category forest and the article list are filtered by the current user's roles
            // and key.
            model.Categories = _knowledgeBaseService.GetCategoriesForest(user.IsAdministrator, user.IsOperator, user.UserProviderKey);
            model.AllCategories = _knowledgeBaseService.GetCategories();
            model.Flags = _knowledgeBaseService.AllTags().Select(sl => sl.Name).ToList();
            // The edited article is left out so it cannot be chosen as its own related article.
            // After the first ToList, the SelectListItems with Id.ToString() are built in memory.
            model.Articles = _knowledgeBaseService.GetArticlesForUser(user.IsAdministrator, user.IsOperator, user.UserProviderKey)
                .Where(wh => model.Id == null || wh.Id != model.Id.Value)
                .OrderBy(or => or.Title)
                .Select(sl => new { sl.Id, sl.Title }).ToList()
                .Select(sl => new SelectListItem { Value = sl.Id.ToString(), Text = sl.Title }).ToList();
            model.Attachments = article?.Attachments?.ToList() ?? new List<KbArticleAttachment>();
            // Each call issues a new GUID, including on a redisplay after failed validation.
            model.IdentifierForAsyncAttachments = Guid.NewGuid().ToString();

            // Only the ids already selected become items, marked Selected, so the select controls
            // show the current choices after a redisplay.
            model.OperatorGroups = OperatorGroupsAjaxSelect2HtmlHelper.GetSelectedOperatorGroups(model.SelectedOperatorGroups ?? new List<int>());
            model.InternalGroups = (model.SelectedInternalGroups ?? new List<int>()).Select(id => _internalGroupService.Get(id))
                .Select(s => new UserGroupsAjaxSelect2SelectListItem { Text = s.Name, Value = s.Id.ToString(), Color = s.Color, Selected = true }).ToList();
            model.Customers = (model.SelectedCustomers ?? new List<int>()).Select(id => _customerService.Get(id))
                .Select(s => new ExtendedSelectListItem { Value = s.Id.ToString(), Text = s.Name, Selected = true }).ToList();
            model.Users = (model.SelectedUsers ?? new List<string>())
                .Select(s => new UsersAjaxSelect2SelectListItem(MembershipR.GetUserByUserProviderKey(s)) { Selected = true }).ToList();
        }
    }
}
