/*
 * Serves the knowledge base area of the MVC site: full pages, partial views, jqGrid and
 * autocomplete JSON, and Lucene reindex triggers for articles and categories. Nearly every action
 * first gets the current user through MembershipR and passes the administrator flag, operator flag
 * and provider key to the knowledge base service, so lists hold only what that user may see.
 * CheckRule and CheckRuleAndParentRule guard single articles and categories. The full pages share
 * GetModelForIndex, which builds the category tree, the latest, top and recommended lists, the
 * configured homepage settings and optional Lucene search results. Viewing an article raises its
 * Showed counter and commits it through the unit of work, and the selected category id is kept in
 * session state.
 */
using Requestor.Domain.Model.Entities;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;
using Requestor.Application.Core.Users;
using Requestor.Domain.Repository;
using System.IO;
using Requestor.Domain.Enumerations;
using System.Web.WebSockets;
using Requestor.Application.Core.Log;
using Requestor.Application.Core.KnowledgeBase;
using Requestor.Application.Interfaces;
using Requestor.Application.Core.LuceneStuff;
using Requestor.Domain.Model.OperationMessages;
using Requestor.Application.Core.Config;
using Requestor.Domain.Model;

namespace RequestorWebMVC.Controllers
{
    /// <summary>
    /// These two attributes on the class apply to every action, and some actions add a narrower
    /// role check on top of them.
    /// </summary>
    [ExtendedAuthorize]
    [RequestorModuleAuthorize]
    public class KnowledgeBaseController : Controller
    {
        /// <summary>
        /// Session key for the id of the category the user has selected, or null when none is
        /// selected. Index, SelectedArticle and SelectedCategory write it.
        /// </summary>
        string SESSION_NAME_CATEGORY = "SessionNameCategory";

        #region fields

        /// <summary>
        /// Commits the Showed counter changes made through the knowledge base service, so it must
        /// be saved after each UpdateArticle call.
        /// </summary>
        private IUnitOfWork _unitOfWork;
        private ICustomerService _customerService;
        private IInternalGroupService _internalGroupService;
        private IOperatorGroupService _operatorGroupService;
        private IKnowledgeBaseService _knowledgeBaseService;

        #endregion

        #region constructors

        /// <summary>
        /// All five dependencies are injected. The controller only stores them and builds no
        /// service of its own.
        /// </summary>
        public KnowledgeBaseController(
            IUnitOfWork unitOfWork,
            IKnowledgeBaseService knowledgeBaseService,
            ICustomerService customerService,
            IInternalGroupService internalGroupService,
            IOperatorGroupService operatorGroupService)
        {
            this._customerService = customerService;
            this._internalGroupService = internalGroupService;
            this._operatorGroupService = operatorGroupService;
            this._unitOfWork = unitOfWork;
            this._knowledgeBaseService = knowledgeBaseService;
        }

        #endregion

        #region Actions

        public ActionResult Index(int? id)
        {
            // Opening the index page clears any category chosen earlier in the session.
            this.Session.Add(SESSION_NAME_CATEGORY, null);

            // An id given here is a category id, not an article id, and it becomes the selected
            // category in the tree.
            KnowledgeBaseIndexModel model = GetModelForIndex(id, null);
            return View(model);
        }

        /// <summary>
        /// Request validation is turned off so that search text holding markup-like characters
        /// still reaches the action and is not rejected by ASP.NET.
        /// </summary>
        [HttpPost]
        [ValidateInput(false)]
        public ActionResult Index(string searchText)
        {
            // A new search also clears the session category, as the GET Index does.
            this.Session.Add(SESSION_NAME_CATEGORY, null);

            // Runs the Lucene search path of GetModelForIndex, with no category and no article
            // selected.
            KnowledgeBaseIndexModel model = GetModelForIndex(null, null, searchText);
            ViewBag.SearchText = searchText;
            return View("Index", model);
        }

        /// <summary>
        /// Partial for the article the user clicks. A missing id, or an article the user may not
        /// read, gives the partial with no model, so the view must handle a null model.
        /// </summary>
        public PartialViewResult SelectedArticle(int? id, int? categoryId)
        {
            if (id.HasValue)
            {
                KbArticle kbArticle = _knowledgeBaseService.GetArticle(id.Value);

                MembershipUserR user = MembershipR.GetUser();
                // The access check comes before the counter is raised, so an article the user is
                // denied is not counted as shown.
                if (!user.CheckRule(kbArticle))
                {
                    return PartialView("_SelectedArticle");
                }

                // Each request for the article adds one to its view count, which GetTopArticles
                // can then use. The change is written at once by SaveChanges.
                kbArticle.Showed += 1;
                _knowledgeBaseService.UpdateArticle(kbArticle);
                _unitOfWork.SaveChanges();

                // The category the article was opened from becomes the session selection. Opening
                // it with no category clears the selection.
                if (categoryId.HasValue)
                {
                    this.Session.Add(SESSION_NAME_CATEGORY, categoryId.Value);
                }
                else
                {
                    this.Session.Add(SESSION_NAME_CATEGORY, null);
                }

                return PartialView("_SelectedArticle", kbArticle);
            }
            return PartialView("_SelectedArticle");
        }

        /// <summary>
        /// Partial for a clicked category. A denied or missing category clears the session
        /// selection and returns the partial with no model.
        /// </summary>
        public PartialViewResult SelectedCategory(int? id)
        {
            if (id.HasValue)
            {
                KbCategory kbCategory = _knowledgeBaseService.GetCategory(id.Value);

                MembershipUserR user = MembershipR.GetUser();
                // Checks the category and its parent categories, so a category under a parent the
                // user may not access is also denied.
                if (!user.CheckRuleAndParentRule(kbCategory))
                {
                    this.Session.Add(SESSION_NAME_CATEGORY, null);
                    return PartialView("_SelectedCategory");
                }

                this.Session.Add(SESSION_NAME_CATEGORY, id.Value);

                return PartialView("_SelectedCategory", kbCategory);
            }
            this.Session.Add(SESSION_NAME_CATEGORY, null);
            return PartialView("_SelectedCategory");
        }

        /// <summary>
        /// Partial listing the articles that carry one tag. The service filters the list by the
        /// user's provider key.
        /// </summary>
        public PartialViewResult SelectedFlag(int id)
        {
            KbArticleTag tag = _knowledgeBaseService.GetTag(id);
            FlagModel model = new FlagModel();
            model.Articles = _knowledgeBaseService.GetArticlesForTag(id, MembershipR.GetUser().UserProviderKey);
            model.Name = tag.Name;
            return PartialView("_SelectedFlag", model);
        }

        /// <summary>
        /// Streams the stored icon bytes from memory and always labels them as PNG, whatever format
        /// they were saved in.
        /// </summary>
        public ActionResult GetCategoryIcon(int id)
        {
            byte[] imageBytes = _knowledgeBaseService.GetCategoryIcon(id);

            return new FileStreamResult(new MemoryStream(imageBytes), "image/png");
        }

        /// <summary>
        /// Full page opened on one article, with the article's accessible category selected in the
        /// tree. A missing or denied article shows an error message and redirects to Index.
        /// </summary>
        public ActionResult Article(int id)
        {
            KbArticle article = _knowledgeBaseService.GetArticleWithCategory(id);
            if (article == null)
            {
                SharedStuff.ShowMessage(this, ControllerResources.KnowledgeBaseController.TheArticleDoesNotExist, MessageType.Error);
                return RedirectToAction("Index");
            }

            MembershipUserR user = MembershipR.GetUser();
            if (!user.CheckRule(article))
            {
                SharedStuff.ShowMessage(this, ControllerResources.KnowledgeBaseController.YouHaveNoRightToAccessTheArticle, MessageType.Error);
                return RedirectToAction("Index");
            }

            // The model is built before the counter is raised, so the page is rendered from data
            // read before this view was counted.
            KnowledgeBaseIndexModel model = GetModelForIndex(null, article.Id);

            article.Showed += 1;
            _knowledgeBaseService.UpdateArticle(article);
            _unitOfWork.SaveChanges();

            return View("Index", model);
        }

        /// <summary>
        /// Full page opened on one category. It adds the category's own article list to the common
        /// index model.
        /// </summary>
        public ActionResult Category(int id)
        {
            MembershipUserR user = MembershipR.GetUser();
            KbCategory category = _knowledgeBaseService.GetCategory(id);

            if (!user.CheckRuleAndParentRule(category))
            {
                SharedStuff.ShowMessage(this, ControllerResources.KnowledgeBaseController.YouHaveNoRightToAccessTheCategory, MessageType.Error);
                return RedirectToAction("Index");
            }

            KnowledgeBaseIndexModel model = GetModelForIndex(id, null);
            model.CategoryArticles = new KnowledgeBaseArticlesModel()
            {
                Articles = _knowledgeBaseService.GetCategoryArticles(id, user.IsAdministrator, user.IsOperator, user.UserProviderKey)
            };

            return View("Index", model);
        }


        /// <summary>
        /// Reads the knowledge base section of the shared RequestorConfig.loadedConfig object. Only
        /// administrators and operators get this form.
        /// </summary>
        [ExtendedAuthorize(Roles = "Administrator,Operator")]
        public ActionResult Settings()
        {
            KnowledgebaseSettings model = new KnowledgebaseSettings();
            model.HomepageText = Requestor.Application.Core.Config.RequestorConfig.loadedConfig.KnowledgeBase.HomepageText;
            model.ShowTop10Articles = Requestor.Application.Core.Config.RequestorConfig.loadedConfig.KnowledgeBase.ShowTop10Articles;
            model.ShowTop10LastUpdatedArticles = Requestor.Application.Core.Config.RequestorConfig.loadedConfig.KnowledgeBase.ShowTop10LastUpdatedArticles;
            model.ShowRecommended = Requestor.Application.Core.Config.RequestorConfig.loadedConfig.KnowledgeBase.ShowRecommendedArticles;
            return View(model);
        }

        /// <summary>
        /// Writes the posted values into the shared loadedConfig and saves it. Later calls to
        /// GetModelForIndex pass the same section to views as DefaulData, so the change shows on
        /// the index page for every user.
        /// </summary>
        [ExtendedAuthorize(Roles = "Administrator,Operator")]
        [HttpPost]
        [ValidateInput(false)]
        public ActionResult Settings(KnowledgebaseSettings model)
        {
            Requestor.Application.Core.Config.RequestorConfig.loadedConfig.KnowledgeBase.HomepageText = model.HomepageText;
            Requestor.Application.Core.Config.RequestorConfig.loadedConfig.KnowledgeBase.ShowTop10Articles = model.ShowTop10Articles;
            Requestor.Application.Core.Config.RequestorConfig.loadedConfig.KnowledgeBase.ShowTop10LastUpdatedArticles = model.ShowTop10LastUpdatedArticles;
            Requestor.Application.Core.Config.RequestorConfig.loadedConfig.KnowledgeBase.ShowRecommendedArticles = model.ShowRecommended;
            Requestor.Application.Core.Config.RequestorConfig.loadedConfig.Save();

            return RedirectToAction("Index");
        }

        #endregion



        #region partial views

        /// <summary>
        /// Rebuilds only the category panel: the access-filtered forest plus the flat list from
        /// GetCategories.
        /// </summary>
        public PartialViewResult ReloadTreePartial()
        {
            MembershipUserR user = MembershipR.GetUser();

            KnowledgeBaseCategoriesModel model = new KnowledgeBaseCategoriesModel()
            {
                Categories = _knowledgeBaseService.GetCategoriesForest(user.IsAdministrator, user.IsOperator, user.UserProviderKey),
                CategoriesAlphabet = _knowledgeBaseService.GetCategories()
            };

            return PartialView("_Categories", model);
        }

        #endregion 

        #region privat methods

        /// <summary>
        /// Builds the model used by every full index page. id is the selected category,
        /// selectedArticle the selected article, and a non-empty search adds Lucene results.
        /// </summary>
        private KnowledgeBaseIndexModel GetModelForIndex(int? id, int? selectedArticle, string search = null)
        {
            MembershipUserR user = MembershipR.GetUser();


            // When only an article is given, its category is taken as the first of the article's
            // categories the user may access, parents included. If none qualifies, id stays null.
            if (!id.HasValue && selectedArticle.HasValue)
            {
                id = _knowledgeBaseService.GetArticle(selectedArticle.Value).Categories.FirstOrDefault(fr => user.CheckRuleAndParentRule(fr))?.Id;
            }

            // A synthetic root with Id -1 and name "-" holds the whole accessible forest as
            // children, so the tree view gets a single top node.
            KbCategory kbCategoryRoot = new KbCategory();
            kbCategoryRoot.Name = "-";
            kbCategoryRoot.Id = -1;

            kbCategoryRoot.Children = _knowledgeBaseService.GetCategoriesForest(user.IsAdministrator, user.IsOperator, user.UserProviderKey);

            KnowledgeBaseIndexModel model = new KnowledgeBaseIndexModel()
            {
                Categories = new KnowledgeBaseCategoriesModel()
                {
                    Categories = _knowledgeBaseService.GetCategoriesForest(user.IsAdministrator, user.IsOperator, user.UserProviderKey),
                    CategoriesAlphabet = _knowledgeBaseService.GetCategories(),
                    SelectedCategoryId = id,
                    SelectedArticleId = selectedArticle
                },
                LatestArticles = new KnowledgeBaseArticlesModel()
                {
                    Articles = _knowledgeBaseService.GetLatestArticles(10, user.IsAdministrator, user.IsOperator, user.UserProviderKey)
                },
                TopArticles = new KnowledgeBaseArticlesModel()
                {
                    Articles = _knowledgeBaseService.GetTopArticles(10, user.IsAdministrator, user.IsOperator, user.UserProviderKey),
                },
                RecommendedArticles = new KnowledgeBaseArticlesModel()
                {
                    Articles = _knowledgeBaseService.GetRecommendedArticles(user.IsAdministrator, user.IsOperator, user.UserProviderKey)
                },
                DefaulData = RequestorConfig.loadedConfig.KnowledgeBase,
                CategoriesTree = new List<KbCategory>() { kbCategoryRoot }
            };



            // Search runs only for non-empty text. Lucene returns article ids with scores, and the
            // service then keeps only the articles this user may see.
            if (!string.IsNullOrEmpty(search))
            {
                Dictionary<int, float> searchingKBArticles = LuceneKnowledgeBaseIndexer.Search(search);

                var searchArticles = _knowledgeBaseService.SearchForArticles(user.IsAdministrator, user.IsOperator, searchingKBArticles.Select(sl => sl.Key).ToList(), search, user.UserProviderKey).ToList();

                model.Search = true;
                model.SearchForArticles = new KnowledgeBaseArticlesModel()
                {
                    Articles = searchArticles,
                    SearchScore = searchingKBArticles.Where(wh => searchArticles.Select(sl => sl.Id).Contains(wh.Key)).ToDictionary(wh => wh.Key, wh => wh.Value),
                };
            }

            return model;
        }

        #endregion

        #region JQ Grid json

        /// <summary>
        /// jqGrid data for the articles of one category: articles whose Categories include the id
        /// or whose MainCategoryId equals it. page is 1-based, rows is the page size, and sidx and
        /// sord give the sort.
        /// </summary>
        public JsonResult ArticleData(int idKnowledgeBaseCategory, int page, int rows, string sidx, string sord)
        {
            MembershipUserR user = MembershipR.GetUser();

            int id = idKnowledgeBaseCategory;
            var reData = _knowledgeBaseService.GetArticlesForUser(user.IsAdministrator, user.IsOperator, user.UserProviderKey).Where(ar => ar.Categories.Any(an => an.Id == id) || ar.MainCategoryId == id);
            // The date column is sorted by last update and then by creation date. Any other column
            // name is passed as a string to System.Linq.Dynamic.Core OrderBy, so sidx must name a
            // KbArticle property.
            if (sidx == "DateCreateOrUpdate")
            {
                if (sord == "asc")
                {
                    reData = reData.OrderBy(or => or.LastUpdatedUTC).ThenBy(th => th.CreatedUTC);
                }
                else
                {
                    reData = reData.OrderByDescending(or => or.LastUpdatedUTC).ThenByDescending(th => th.CreatedUTC);
                }
            }
            else
            {
                reData = reData.OrderBy(sidx + (sord == "asc" ? "" : " descending"));
            }

            // Only the requested page is loaded; for example, page 3 with 20 rows skips 40 and
            // takes 20. The projection runs in memory after ToList, so it can use TimeZoneInfo and
            // date formatting.
            var jsonData = reData.Skip((page - 1) * rows).Take(rows).ToList().Select(sl =>
            {
                var articleId = sl.Id;
                var title = sl.Title;
                var flags = sl.Flags.Select(fl => new
                {
                    Name = fl.Name,
                    BackgroundColor = fl.BackgroundColor,
                    TextColor = fl.TextColor,
                    Id = fl.Id
                });
                // The shown date is the last update, or the creation date if the article was never
                // updated, converted from UTC into the user's time zone.
                var updatedOn = sl.LastUpdatedUTC ?? sl.CreatedUTC;
                var footer = TimeZoneInfo.ConvertTimeFromUtc(updatedOn, user.TimeZone).ToShortDateString();

                // Only administrators and operators see the real view count. Other users get 0.
                var count = user.IsAdministrator || user.IsOperator ? sl.Showed : 0;

                return new
                {
                    Id = articleId,
                    Title = title,
                    Flags = flags,
                    DateCreateOrUpdate = footer,
                    Showed = count
                };
            });

            // total is the page count rounded up: 45 matching articles with 20 rows gives 3 pages.
            // The same filter runs again here to count the records.
            var jsonDataEnd = new
            {
                page,
                total = Math.Ceiling((double)_knowledgeBaseService.GetArticlesForUser(user.IsAdministrator, user.IsOperator, user.UserProviderKey).Where(ar => ar.Categories.Any(an => an.Id == id) || ar.MainCategoryId == id).Count() / (double)rows),
                records = _knowledgeBaseService.GetArticlesForUser(user.IsAdministrator, user.IsOperator, user.UserProviderKey).Where(ar => ar.Categories.Any(an => an.Id == id) || ar.MainCategoryId == id).Count(),
                rows = jsonData
            };

            return Json(jsonDataEnd, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// jqGrid data for choosing an article from a ticket. An empty term lists all articles the
        /// user may see, otherwise the Lucene hits for the term. An optional category narrows
        /// either list.
        /// </summary>
        [ValidateInput(false)]
        public JsonResult ArticleForTicketData(int page, int rows, string sidx, string sord, string term, int? categoryId)
        {
            MembershipUserR user = MembershipR.GetUser();
            
            IQueryable<KbArticle> reData;
            if (string.IsNullOrEmpty(term))
            {
                reData = _knowledgeBaseService.GetArticlesForUser(user.IsAdministrator, user.IsOperator, user.UserProviderKey);
            }
            else
            {
                reData = _knowledgeBaseService.SearchForArticles(user.IsAdministrator, user.IsOperator, LuceneKnowledgeBaseIndexer.Search(term).Select(sl => sl.Key).ToList(), term, user.UserProviderKey);
            }

            if(categoryId != null)
            {
                reData = reData.Where(wh => wh.MainCategoryId == categoryId.Value || wh.Categories.Any(an => an.Id == categoryId.Value));
            }

            // Unlike ArticleData, there is no special date case, so sidx must always name a
            // KbArticle property.
            reData = reData.OrderBy(sidx + (sord == "asc" ? "" : " descending"));

            // The count is taken after filtering and before paging, so total and records describe
            // the whole result, not the page.
            int totalCount = reData.Count();
            var jsonData = reData.Skip((page - 1) * rows).Take(rows).ToList().Select(sl =>
            {
                return new
                {
                    id = sl.Id,
                    text = sl.Title,
                    date = sl.CreatedUTC.ToShortDateString(),
                };
            });

            var jsonDataEnd = new
            {
                page,
                total = Math.Ceiling((double)totalCount / (double)rows),
                records = totalCount,
                rows = jsonData
            };

            return Json(jsonDataEnd, JsonRequestBehavior.AllowGet);
        }

        #endregion JQ Grid

        #region Dialog Selection

        /// <summary>
        /// Dialog for picking an article from a ticket. It gets the category forest filtered by the
        /// user's rights.
        /// </summary>
        public PartialViewResult PartialDialogKnowledgeBaseForTicket()
        {
            MembershipUserR user = MembershipR.GetUser();

            List<KbCategory> categoryTree = _knowledgeBaseService.GetCategoriesForest(user.IsAdministrator, user.IsOperator, user.UserProviderKey);

            return PartialView("_DialogKnowledgeBaseForTicket", new DialogKnowledgeBaseForTicketModel()
            {
                CategoryTree = categoryTree
            });
        }

        #endregion Dialog Selection

        #region Lucene

        /// <summary>
        /// Rebuilds the Lucene index at once and returns the indexer's result text as the response.
        /// </summary>
        [ExtendedAuthorize(Roles = "Administrator")]
        public ActionResult ReIndex()
        {
            string reindexResult = LuceneKnowledgeBaseIndexer.ReIndex();
            Logs.AddLuceneLog("Reindex KnowledgeBase byl spuštěn");
            return Content(reindexResult);
        }

        #endregion

        #region Autocomplete

        /// <summary>
        /// Category autocomplete. The service search is filtered again per category with
        /// CheckRuleAndParentRule, and each hit carries a link to the Category action.
        /// </summary>
        [HttpPost]
        [ValidateInput(false)]
        public ActionResult SearchForCategoriesAutocomplete(string searchText)
        {
            MembershipUserR user = MembershipR.GetUser();

            var model = _knowledgeBaseService
                .SearchForCategories(user.IsAdministrator, user.IsOperator, searchText)
                .Where(ct => user.CheckRuleAndParentRule(ct))
                .Select(c => new
                {
                    Value = c.Name,
                    Url = Url.Action("Category", "KnowledgeBase", new { id = c.Id })
                });

            return Json(model);
        }

        [HttpPost]
        [ValidateInput(false)]
        public ActionResult SearchForArticlesAutocomplete(string searchText)
        {
            MembershipUserR user = MembershipR.GetUser();

            var model = _knowledgeBaseService.SearchForArticles(user.IsAdministrator, user.IsOperator, LuceneKnowledgeBaseIndexer.Search(searchText).Take(100).Select(sl => sl.Key).ToList(), searchText, user.UserProviderKey);

            int count = model.Count();
            var newModel = model.OrderBy(x => x.Title).Take(10).ToList();
            // If there are more matches than shown, a marker article titled "showmore" is added,
            // with the total match count put in its Id. Example: 37 matches give 10 articles plus
            // a marker whose Id is 37.
            if (count > newModel.Count)
            {
                newModel.Add(new KbArticle() { Id = count, Title = "showmore" });
            }

            var model2 = newModel.Select(a => new
            {
                Value = a.Id,
                Text = a.Title,
                Introduction = a.Introduction,
                Url = a.Title != "showmore" ? Url.Action("Article", "KnowledgeBase", new { id = a.Id }) : a.Id.ToString()
            });

            return Json(model2);
        }

        #endregion Autocomplete

        #region LuceneKnowledgeBase

        /// <summary>
        /// Same rebuild as ReIndex, but returns only "OK" or "FAIL". On failure the exception
        /// message is logged instead of being thrown.
        /// </summary>
        [ExtendedAuthorize(Roles = "Administrator")]
        public ActionResult LuceneKnowledgeBaseMakeIndex()
        {
            try
            {
                LuceneKnowledgeBaseIndexer.ReIndex();
                Logs.AddLuceneLog("Reindex LuceneKnowledgeBase byl spuštěn");
                return Content("OK");
            }
            catch (Exception ex)
            {
                Logs.AddLuceneLog(ex.Message);
                return Content("FAIL");
            }
        }

        #endregion LuceneKnowledgeBase

    }
}
