/*
 * Holds the models for knowledge-base pages: the index with its article lists and category tree,
 * the category lists, and the category and article edit forms. KnowledgeBaseCategoryModel builds a
 * parent-category dropdown from a category tree whenever ParentCategories is assigned. That
 * dropdown indents each name by its depth and leaves out the category itself.
 * KnowledgeBaseArticleModel carries the article text, categories, tags, visibility audiences,
 * related articles and attachments.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;
using RequestorWebMVC.Models.Extensions;
using Requestor.Application.Core.Config;
using Requestor.Domain.Model.Entities;
using ModelResources;

namespace RequestorWebMVC.Models
{
    public class KnowledgeBaseIndexModel
    {
        /// <summary>
        /// The index holds one slot per article list. A view can tell which lists were filled by
        /// which slots are non-null.
        /// </summary>
        public KnowledgeBaseCategoriesModel Categories;
        public KnowledgeBaseArticlesModel LatestArticles;
        public KnowledgeBaseArticlesModel CategoryArticles;
        public KnowledgeBaseArticlesModel TopArticles;
        public KnowledgeBaseArticlesModel SearchForArticles;
        public KbArticle ShowArticle;
        public KnowledgeBaseArticlesModel RecommendedArticles;
        /// <summary>
        /// The configured knowledge-base settings are passed to the view as they stand.
        /// </summary>
        public RequestorConfig.KnowledgeBaseSettings DefaulData { get; set; }

        public List<KbCategory> CategoriesTree { get; set; }
        public bool Search { get; set; }
    }

    public class KnowledgeBaseCategoriesModel
    {
        public List<KbCategory> CategoriesAlphabet;
        public List<KbCategory> Categories;
        /// <summary>
        /// Both ids are nullable, so a null means nothing is selected.
        /// </summary>
        public int? SelectedCategoryId;
        public int? SelectedArticleId;
    }

    public class KnowledgeBaseArticlesModel
    {
        public List<KbArticle> Articles;
        /// <summary>
        /// Maps an article id to its search score, for results that come from a search.
        /// </summary>
        public Dictionary<int, float> SearchScore { get; set; }
    }

    public class KnowledgeBaseCategoryModel
    {
        /// <summary>
        /// Backing field, so the setter of ParentCategories can rebuild the dropdown each time it
        /// is assigned.
        /// </summary>
        private List<KbCategory> parentCategories;

        public int Id { get; set; }

        [Display(Name= "ParentCategory", ResourceType = typeof(Localization))]
        public int ParentCategoryId { get; set; }

        /// <summary>
        /// Built only by the ParentCategories setter. It maps a category id to the name shown in
        /// the dropdown.
        /// </summary>
        public Dictionary<int, string> ParentCategoriesDDL { get; set; }
        public List<KbCategory> ParentCategories
        {
            get
            {
                return parentCategories;
            }
            set
            {
                // Assigning rebuilds the whole dropdown from scratch, starting with a -1 entry
                // shown as "-".
                parentCategories = value;
                ParentCategoriesDDL = new Dictionary<int, string>();
                ParentCategoriesDDL.Add(-1, "-");
                // The depth count starts at 0 for each top-level category passed in.
                int plunge = 0;
                foreach (var category in value)
                {
                    GetChildern(category, plunge);
                }
                // Drops the category's own id so it cannot be its own parent. Id must be set
                // before this property for the removal to take effect. A missing key is simply
                // ignored by Remove.
                ParentCategoriesDDL.Remove(Id);
            }
        }


        /// <summary>
        /// The name is required and limited to 20 characters.
        /// </summary>
        [Required]
        [StringLength(20), Display(Name = "CategoryName", ResourceType = typeof(Localization))]
        public string Name { get; set; }


        [Display(Name = "Icon", ResourceType = typeof(Localization))]
        public HttpPostedFileBase File { get; set; }

        [Display(Name = "reset", ResourceType = typeof(Localization))]
        public bool ResetIcon { get; set; }

        [Display(Name = "Description", ResourceType = typeof(Localization))]
        public string Description { get; set; }

        public bool IsCustomIcon { get; set; }

        /// <summary>
        /// Adds the category under one dash per depth level, then walks its children. Depth is
        /// raised before each child and lowered after, so siblings share a depth. With A containing
        /// B and B containing C, the entries are "A", "-B", "--C". The indexer overwrites rather
        /// than throwing if an id repeats.
        /// </summary>
        private void GetChildern(KbCategory category, int plunge)
        {
            ParentCategoriesDDL[category.Id] = new string('-', plunge) + category.Name;
            foreach (var chilern in category.Children)
            {
                plunge += 1;
                GetChildern(chilern, plunge);
                plunge -= 1;
            }
        }
    }
    /// <summary>
    /// Create or edit form for a knowledge-base article (the KnowledgeBaseArticle _Article view).
    /// </summary>
    public class KnowledgeBaseArticleModel
    {
        /// <summary>
        /// Nullable, so the form can carry an article without an id.
        /// </summary>
        public int? Id { get; set; }

        [Required(ErrorMessageResourceName = "TitleRequired", ErrorMessageResourceType = typeof(Localization))]
        [Display(Name = "Title", ResourceType = typeof(Localization))]
        public string Title { get; set; }

        /// <summary>
        /// A second title string, kept apart from Title, which alone is required.
        /// </summary>
        public string TitleForTree { get; set; }

        public string Introduction { get; set; }

        /// <summary>
        /// AllowHtml lets the article body's markup through request validation.
        /// </summary>
        [AllowHtml]
        public string TextHtml { get; set; }

        /// <summary>
        /// The main category.
        /// </summary>
        [Display(Name = "Category", ResourceType = typeof(SupportCentreModels))]
        public int CategoryId { get; set; }

        /// <summary>
        /// When set, the article shows in CategoriesId as well.
        /// </summary>
        public bool AnotherCategories { get; set; }

        /// <summary>
        /// Used together with AnotherCategories, alongside the main CategoryId.
        /// </summary>
        [Display(Name = "Categories")]
        public List<int> CategoriesId { get; set; }

        [Display(Name = "Tags")]
        public List<string> SelectedFlags { get; set; }

        /// <summary>
        /// Names of all tags offered.
        /// </summary>
        public List<string> Flags { get; set; }

        /// <summary>
        /// A bool labelled State: true keeps the article as a draft.
        /// </summary>
        [Display(Name = "State")]
        public bool Draft { get; set; }

        public bool Recommended { get; set; }

        public bool InheritsFromParentDocument { get; set; }

        public int VisibilityType { get; set; }

        /// <summary>
        /// The Selected lists hold the chosen ids, ints for groups and customers and strings for
        /// users. The lists below hold the options offered.
        /// </summary>
        public List<int> SelectedOperatorGroups { get; set; }
        public List<int> SelectedInternalGroups { get; set; }
        public List<int> SelectedCustomers { get; set; }
        public List<string> SelectedUsers { get; set; }

        public List<UserGroupsAjaxSelect2SelectListItem> OperatorGroups { get; set; }
        public List<UserGroupsAjaxSelect2SelectListItem> InternalGroups { get; set; }
        public List<ExtendedSelectListItem> Customers { get; set; }
        public List<UsersAjaxSelect2SelectListItem> Users { get; set; }

        /// <summary>
        /// Ids of the related articles.
        /// </summary>
        public List<int> ArticleIsAdd { get; set; }

        /// <summary>
        /// Articles offered as related ones.
        /// </summary>
        public List<SelectListItem> Articles { get; set; }

        public List<KbArticleAttachment> Attachments { get; set; }

        /// <summary>
        /// Ties the form to attachments uploaded asynchronously under this identifier.
        /// </summary>
        public string IdentifierForAsyncAttachments { get; set; }

        /// <summary>
        /// The category tree the user may see.
        /// </summary>
        public List<KbCategory> Categories { get; set; }

        /// <summary>
        /// Kept apart from Categories, which holds only the tree the user may see.
        /// </summary>
        public List<KbCategory> AllCategories { get; set; }
    }
}
