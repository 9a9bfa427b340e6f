/*
 * Defines the view models for the support centre admin pages: look-and-feel settings with an
 * uploaded logo and colour strings, areas, categories, articles, and template editing. Display
 * attributes take their labels from the SupportCentreModels resource class, and Required makes a
 * Name mandatory on areas, categories and articles. The hierarchy is kept by ids: a category
 * points to its area through SelectedArea and an article to its category through SelectedCategory.
 * Each of those ids has a matching SelectListItem list for its dropdown. Only the templates model
 * computes anything, building its fixed choice list whenever it is read.
 */
using ModelResources;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;

namespace RequestorWebMVC.Areas.Admin.Models
{
    /// <summary>
    /// Colours are plain strings with no format attribute, so validation accepts any text posted
    /// for them.
    /// </summary>
    public class SupportCentreModel
    {
        #region props

        [Display(Name = "Logo", ResourceType = typeof(SupportCentreModels))]
        public HttpPostedFileBase Logo { get; set; }

        [Display(Name = "Title", ResourceType = typeof(SupportCentreModels))]
        public string Title { get; set; }

        [Display(Name = "HeaderColor", ResourceType = typeof(SupportCentreModels))]
        public string HeaderColor { get; set; }

        [Display(Name = "HeaderSecondColor", ResourceType = typeof(SupportCentreModels))]
        public string HeaderSecondColor { get; set; }

        [Display(Name = "MainBoxColor", ResourceType = typeof(SupportCentreModels))]
        public string MainBoxColor { get; set; }

        [Display(Name = "MenuBoxColor", ResourceType = typeof(SupportCentreModels))]
        public string MenuBoxColor { get; set; }

        [Display(Name = "MenuBoxFontColor", ResourceType = typeof(SupportCentreModels))]
        public string MenuBoxFontColor { get; set; }

        [Display(Name = "MainBoxBorderTopColor", ResourceType = typeof(SupportCentreModels))]
        public string MainBoxBorderTopColor { get; set; }

        [Display(Name = "MainBoxBorderBottomColor", ResourceType = typeof(SupportCentreModels))]
        public string MainBoxBorderBottomColor { get; set; }

        #endregion 
    }

    public class SupportCentreAreaModel
    {
        #region props

        /// <summary>
        /// Nullable, so the form can post without any id at all.
        /// </summary>
        public int? Id { get; set; }

        public bool HasLogo { get; set; }

        [Display(Name = "Logo", ResourceType = typeof(SupportCentreModels))]
        public HttpPostedFileBase Logo { get; set; }

        [Required]
        [Display(Name = "Name", ResourceType = typeof(SupportCentreModels))]
        public string Name { get; set; }

        [Display(Name = "Description", ResourceType = typeof(SupportCentreModels))]
        public string Description { get; set; }

        /// <summary>
        /// Nullable bool, so it stays null when the form sends no value and is true or false
        /// otherwise.
        /// </summary>
        public bool? DeleteAreaImage { get; set; }

        #endregion props
    }

    public class SupportCentreCategoryModel
    {
        #region props

        /// <summary>
        /// Non-nullable int, which MVC validation treats as implicitly required by default even
        /// without a Required attribute.
        /// </summary>
        [Display(Name = "SelectedArea", ResourceType = typeof(SupportCentreModels))]
        public int SelectedArea { get; set; }

        /// <summary>
        /// Options for the SelectedArea dropdown; they are not sent back with the form, so they
        /// must be filled again before the view is redisplayed.
        /// </summary>
        public List<SelectListItem> Areas { get; set; }

        public int? Id { get; set; }

        [Required]
        [Display(Name = "Name", ResourceType = typeof(SupportCentreModels))]
        public string Name { get; set; }

        [Display(Name = "Description", ResourceType = typeof(SupportCentreModels))]
        public string Description { get; set; }

        #endregion
    }

    public class SupportCentreArticleModel
    {
        #region props

        /// <summary>
        /// Non-nullable int like SelectedArea, so it is implicitly required by default; Categories
        /// supplies the options for it.
        /// </summary>
        [Display(Name = "SelectedCategory", ResourceType = typeof(SupportCentreModels))]
        public int SelectedCategory { get; set; }

        public List<SelectListItem> Categories { get; set; }

        /// <summary>
        /// A plain int, unlike the nullable Id of the area and category models.
        /// </summary>
        public int Id { get; set; }

        public bool IsConcept { get; set; }

        [Required]
        [Display(Name = "Name", ResourceType = typeof(SupportCentreModels))]
        public string Name { get; set; }

        [Display(Name = "Description", ResourceType = typeof(SupportCentreModels))]
        public string Description { get; set; }

        #endregion
    }

    public class SupportCentreTemplatesModel
    {
        #region props

        public string Action { get; set; }

        [Display(Name = "Css", ResourceType = typeof(SupportCentreModels))]
        public string Css { get; set; }

        [Display(Name = "Template", ResourceType = typeof(SupportCentreModels))]
        public string Template { get; set; }

        /// <summary>
        /// A fresh list is built on every get, so changes to its items do not persist between
        /// reads. Each Value is a fixed name ending in ".template" and each Text comes from the
        /// resource class. Adding a template means adding an item here with its resource entry and
        /// choosing one of the two groups.
        /// </summary>
        public List<SelectListItem> Templates
        {
            get
            {
                // One group object per heading; every item under that heading shares the same
                // instance, which is what ties them together as a group.
                var pages = new SelectListGroup { Name = SupportCentreModels.Pages };
                var partsOfPage = new SelectListGroup { Name = SupportCentreModels.PartOfPage };

                // Pages and parts of a page are interleaved here; the list keeps exactly this
                // order, not grouped or sorted.
                return new List<SelectListItem>
                {
                    new SelectListItem { Text = SupportCentreModels.Area, Value = "Area.template", Group = pages },
                    new SelectListItem { Text = SupportCentreModels.AreaSettings, Value = "AreaSettings.template", Group = partsOfPage },
                    new SelectListItem { Text = SupportCentreModels.Article, Value = "Article.template", Group = pages },
                    new SelectListItem { Text = SupportCentreModels.Home, Value = "Home.template", Group = pages },
                    new SelectListItem { Text = SupportCentreModels.Category, Value = "Category.template", Group = pages },
                    new SelectListItem { Text = SupportCentreModels.Footer, Value = "Footer.template", Group = partsOfPage },
                    new SelectListItem { Text = SupportCentreModels.Header, Value = "Header.template", Group = partsOfPage },
                    new SelectListItem { Text = SupportCentreModels.CategorySettings, Value = "CategorySettings.template", Group = partsOfPage },
                    new SelectListItem { Text = SupportCentreModels.WelcomeBox, Value = "WelcomeBox.template", Group = pages },

                    new SelectListItem { Text = SupportCentreModels.LogOn, Value = "LogOn.template", Group = pages },
                    new SelectListItem { Text = SupportCentreModels.SendPassword, Value = "SendPassword.template", Group = pages },
                    new SelectListItem { Text = SupportCentreModels.SelfRegistration, Value = "SelfRegistration.template", Group = pages },
                    new SelectListItem { Text = SupportCentreModels.NewAnonymousTicket, Value = "NewAnonymousTicket.template", Group = pages },
                    new SelectListItem { Text = SupportCentreModels.NewAnonymousTicketComplete, Value = "NewAnonymousTicketComplete.template", Group = pages },

                    new SelectListItem { Text = SupportCentreModels.KnowledgeBase, Value = "KnowledgeBase.template", Group = pages },
                    new SelectListItem { Text = SupportCentreModels.KnowledgeBaseCategory, Value = "KnowledgeBaseCategory.template", Group = pages },
                    new SelectListItem { Text = SupportCentreModels.KnowledgeBaseArticle, Value = "KnowledgeBaseArticle.template", Group = pages },
                    new SelectListItem { Text = SupportCentreModels.NotFound, Value = "NotFound.template", Group = pages }
                };

            }
        }

        /// <summary>
        /// When bound from the dropdown it holds one of the Templates Value strings, for example
        /// "Home.template", not the localized text.
        /// </summary>
        [Display(Name = "SelectedTemplate", ResourceType = typeof(SupportCentreModels))]
        public string SelectedTemplate { get; set; }

        #endregion
    }
}
