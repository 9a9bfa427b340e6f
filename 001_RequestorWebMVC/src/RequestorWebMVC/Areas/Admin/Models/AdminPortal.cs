/*
 * View models for the admin area's portal, portal category, portal item, portal space and product
 * category screens. Constructors copy domain entities and service results into flat, bindable
 * properties, and category hierarchies are turned into nested trees by recursive constructors or
 * fill methods. Drop-down option lists are built on each read from enums, configuration or the
 * portal's own categories, with the root category shown under a localized "without category"
 * label. Validation and display attributes on the input models drive MVC form validation and
 * labels.
 */
using ModelResources;
using Requestor.Application.Interfaces;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Localization;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Web.Mvc;

namespace RequestorWebMVC.Areas.Admin.Models
{
    /// <summary>
    /// Holds the rows of the portal list. The list starts empty so a view can iterate it without a
    /// null check.
    /// </summary>
    public class IndexPortalModel
    {
        public List<IndexRowPortalModel> Rows { get; set; } = new List<IndexRowPortalModel>();
    }

    public class IndexRowPortalModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Color { get; set; }
        public bool IsDefault { get; set; }
        public int Index { get; set; }
        public bool IsDisabled { get; set; }

        /// <summary>
        /// Computed on every read as the inverse of IsDisabled. It is not stored, so setting
        /// IsDisabled is the only way to change it.
        /// </summary>
        public bool IsEnabled
        {
            get { return !IsDisabled; }
        }
    }

    /// <summary>
    /// Input for creating a portal. Name is required and limited to 256 characters, and Color is
    /// required and limited to 32.
    /// </summary>
    public class NewPortalModel
    {
        [Required]
        [Display(Name = "Name", ResourceType = typeof(PortalAdministrationModels))]
        [StringLength(256)]
        public string Name { get; set; }

        [Display(Name = "Descripiton", ResourceType = typeof(PortalAdministrationModels))]
        public string Description { get; set; }

        /// <summary>
        /// The default color string fills the form, so the required check passes unless the user
        /// clears the field.
        /// </summary>
        [Required]
        [MaxLength(32)]
        public string Color { get; set; } = "#FF9900";

        /// <summary>
        /// A freshly constructed model holds an empty list rather than null.
        /// </summary>
        public List<LanguageEnum> SelectedLanguages { get; set; } = new List<LanguageEnum>();
    }

    /// <summary>
    /// Carries the same fields as NewPortalModel plus Id, but has no validation attributes of its
    /// own.
    /// </summary>
    public class EditPortalGeneralModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Color { get; set; } = "#FF9900";
        public List<LanguageEnum> SelectedLanguages { get; set; } = new List<LanguageEnum>();
    }

    public class EditPortalModel
    {
        public List<PortalSpaceModel> SpacesModel { get; set; } = new List<PortalSpaceModel>();
        public List<LanguageEnum> SelectedLanguages { get; set; } = new List<LanguageEnum>();
        /// <summary>
        /// The parameterless constructor lets the MVC model binder create the model from posted
        /// form values.
        /// </summary>
        public EditPortalModel()
        { }

        /// <summary>
        /// Builds the whole edit page from one PortalAdminResult. Spaces are wrapped one by one,
        /// the category tree is built from the root category, and the item list comes from
        /// PortalItemsModel.Factory with the category-filter flag set to false. The portalItemId
        /// argument is passed through unchanged.
        /// </summary>
        public EditPortalModel(PortalAdminResult portalAdminResult, List<ServiceTreeDropDownListItem> services, int? portalItemId)
        {
            Id = portalAdminResult.Portal.Id;
            Name = portalAdminResult.Portal.Name;
            Description = portalAdminResult.Portal.Description;
            Color = portalAdminResult.Portal.Color;
            SpacesModel = portalAdminResult.Spaces.Select(s => new PortalSpaceModel(s)).ToList();
            // Only the first category marked IsRoot is used. Every other category reaches the view
            // through that root's recursive subcategory tree.
            CategoriesModel = new PortalCategoryModel(portalAdminResult.Categories.FirstOrDefault(f => f.IsRoot));
            ItemsModel = PortalItemsModel.Factory.Create(portalAdminResult.Items.ToList(), portalAdminResult.Portal, services, false);
            SelectedLanguages = portalAdminResult.Languages.ToList();
            PortalItemId = portalItemId;
        }

        public int Id { get; set; }

        [Display(Name = "Name", ResourceType = typeof(PortalAdministrationModels))]
        public string Name { get; set; }

        [Display(Name = "Descripiton", ResourceType = typeof(PortalAdministrationModels))]
        public string Description { get; set; }

        public string Color { get; set; }

        public PortalCategoryModel CategoriesModel { get; set; }

        public PortalItemsModel ItemsModel { get; set; }

        public int? PortalItemId { get; set; }
    }

    /// <summary>
    /// A node in the portal's category tree, where each node holds its own sorted child nodes.
    /// </summary>
    public class PortalCategoryModel
    {
        public List<PortalCategoryModel> PortalCategoriesModel { get; set; } = new List<PortalCategoryModel>();

        public PortalCategoryModel() { }

        public PortalCategoryModel(PortalCategory category)
        {
            // The root node is shown with the localized "without category" text instead of its
            // stored name.
            Name = category.IsRoot ? PortalAdministrationModels.WithoutCategory : category.Name;
            IsRoot = category.IsRoot;
            Color = category.Color;
            Default = category.Default;
            Id = category.Id;
            // Counts the item-to-category link entries, so it equals the number of items assigned
            // to this category.
            NumberOfItems = category.PortalItemsPortalCategory.Count;
            // Subcategories are sorted by Index and each one recursively builds its own subtree,
            // so one constructor call produces the whole tree. For example, children B (Index 2)
            // and A (Index 1) appear as A, then B.
            PortalCategoriesModel = category.PortalSubCategories.OrderBy(o => o.Index).ToList().Select(s => new PortalCategoryModel(s)).ToList();
        }

        public string Name { get; set; }

        public string Color { get; set; }

        public bool Default { get; set; }

        public bool IsRoot { get; set; }

        public int Id { get; set; }

        public int NumberOfItems { get; set; }
    }

    public class PortalItemsModel
    {
        public List<PortalItemModel> PortalItems { get; set; }

        public List<SelectListItem> CategoriesModel { get; set; }

        /// <summary>
        /// Rebuilt on every read from all values of TicketTypeEnum, with localized text. The value
        /// is the enum name, so a posted choice binds back to the enum. Unlike
        /// PortalNewOrEditItem.TicketTypes, this list is not filtered by configuration.
        /// </summary>
        public List<SelectListItem> TicketTypes => Enum.GetValues(typeof(TicketTypeEnum)).Cast<TicketTypeEnum>()
                                                       .Select(s => new SelectListItem
                                                       {
                                                           Value = s.ToString(),
                                                           Text = Languages.GetText(s)
                                                       })
                                                       .ToList();

        public List<ServiceTreeDropDownListItem> ServicesModel { get; set; }

        public bool OnlyCategoryFilterWasFilled { get; set; }

        public PortalItemsModel() { }

        public static class Factory
        {
            /// <summary>
            /// Wraps each item in a PortalItemModel and lists every category of the portal as a
            /// select option, using the category Id as the value and the localized label for the
            /// root. The services list is stored as given.
            /// </summary>
            public static PortalItemsModel Create(List<PortalItemWithoutImage> items, Portal portal, List<ServiceTreeDropDownListItem> services, bool onlyCategoryFilterWasFilled)
            {
                return new PortalItemsModel
                {
                    PortalItems = items.Select(s => new PortalItemModel(s)).ToList(),
                    CategoriesModel = portal.PortalCategories.Select(s => new SelectListItem
                    {
                        Text = s.IsRoot ? PortalAdministrationModels.WithoutCategory : s.Name,
                        Value = s.Id.ToString()
                    }).ToList(),
                    ServicesModel = services,
                    OnlyCategoryFilterWasFilled = onlyCategoryFilterWasFilled
                };
            }
        }
    }

    public class PortalItemModel
    {
        public PortalItemModel() { }

        /// <summary>
        /// Copies the display fields of an item. The PortalItemWithoutImage source provides only
        /// the HasImage flag and ImageUrlHash, not the image itself.
        /// </summary>
        public PortalItemModel(PortalItemWithoutImage item)
        {
            Name = item.Name;
            Description = item.Description;
            TicketType = item.TicketType;
            Service = item.ServiceName;
            Color = item.Color;
            Id = item.Id;
            FontIcon = item.FontIcon;
            HasImage = item.HasImage;
            ImageUrlHash = item.ImageUrlHash;
            // This is a deferred Select with no ToList. Each enumeration creates new
            // PortalCategoryModel objects, and each of those recursively builds its subcategory
            // tree again.
            Categories = item.PortalItemPortalCategories.Select(s => new PortalCategoryModel(s.PortalCategory));
        }

        public string Name { get; set; }

        public string Description { get; set; }

        public TicketTypeEnum TicketType { get; set; }

        public string Service { get; set; }

        public string Color { get; set; }

        public int Id { get; set; }

        public bool HasImage { get; set; }

        public string FontIcon { get; set; }

        public string ImageUrlHash { get; set; }

        public IEnumerable<PortalCategoryModel> Categories { get; set; }
    }

    public class PortalSpaceModel
    {
        public PortalSpaceModel() { }

        /// <summary>
        /// Wraps the space's items in Index order. Each item is turned into the view model that
        /// matches its runtime type.
        /// </summary>
        public PortalSpaceModel(PortalSpace portalSpace)
        {
            Id = portalSpace.Id;
            PortalSpaceItemsModel = new List<PortalSpaceItemModel>();
            foreach (PortalSpaceItem portalSpaceItem in portalSpace.PortalSpaceItems.OrderBy(o => o.Index))
            {
                if (portalSpaceItem is PortalSpaceHtmlItem)
                {
                    PortalSpaceItemsModel.Add(new PortalSpaceHtmlItemModel(portalSpaceItem as PortalSpaceHtmlItem));
                }
                else if (portalSpaceItem is PortalSpacePortalItem)
                {
                    PortalSpaceItemsModel.Add(new PortalSpacePortalItemModel(portalSpaceItem as PortalSpacePortalItem));
                }
                else if (portalSpaceItem is PortalSpaceSearchboxItem)
                {
                    PortalSpaceItemsModel.Add(new PortalSpaceSearchboxItemModel(portalSpaceItem as PortalSpaceSearchboxItem));
                }
                else
                {
                    // Any PortalSpaceItem subtype other than the three handled above throws here.
                    // A new subtype needs its own branch before it can be displayed.
                    throw new NotImplementedException();
                }
            }
        }

        public int Id { get; set; }

        public List<PortalSpaceItemModel> PortalSpaceItemsModel { get; set; }
    }

    /// <summary>
    /// Shared base for space items, carrying the entity's Id and Index. It has no parameterless
    /// constructor, so every subclass must pass the entity to the base constructor.
    /// </summary>
    public abstract class PortalSpaceItemModel
    {
        public int Id { get; set; }

        public int Index { get; set; }

        public PortalSpaceItemModel(PortalSpaceItem portalSpaceItem)
        {
            Id = portalSpaceItem.Id;
            Index = portalSpaceItem.Index;
        }
    }

    public class PortalSpaceHtmlItemModel : PortalSpaceItemModel
    {
        public PortalSpaceHtmlItemModel(PortalSpaceHtmlItem portalSpaceHtmlItem) : base(portalSpaceHtmlItem)
        {
            // The entity's Html is copied into Value for the view.
            Value = portalSpaceHtmlItem.Html;
        }

        public string Value { get; set; }
    }

    public class PortalSpacePortalItemModel : PortalSpaceItemModel
    {
        /// <summary>
        /// Adds no data of its own. Only the runtime type tells the view which kind of item this
        /// is.
        /// </summary>
        public PortalSpacePortalItemModel(PortalSpacePortalItem portalSpacePortalItem) : base(portalSpacePortalItem) { }
    }

    public class PortalSpaceSearchboxItemModel : PortalSpaceItemModel
    {
        /// <summary>
        /// Like the portal-item model, this one is told apart only by its type.
        /// </summary>
        public PortalSpaceSearchboxItemModel(PortalSpaceSearchboxItem portalSpaceSearchboxItem) : base(portalSpaceSearchboxItem) { }
    }

    /// <summary>
    /// Form model for creating or editing a portal category. It also carries the tree of categories
    /// that can be chosen as the parent.
    /// </summary>
    public class PortalNewOrEditCategory
    {
        public PortalNewOrEditCategory() { }

        /// <summary>
        /// Sets up a new category. IsNew is true and the default color is applied. ParentId is set
        /// only when categoryId is given and otherwise stays null.
        /// </summary>
        public PortalNewOrEditCategory(int portalId, List<PortalCategory> list, int? categoryId)
        {
            PortalId = portalId;
            IsNew = true;
            Color = "#FF9900";
            if (categoryId != null)
            {
                ParentId = (int) categoryId;
            }
            FillPortalCategoryRoot(list);
        }

        /// <summary>
        /// Sets up an existing category. IsNew keeps its default of false, and the category's
        /// ParentId is cast to int before being stored in the nullable property.
        /// </summary>
        public PortalNewOrEditCategory(PortalCategory category, List<PortalCategory> categories)
        {
            PortalId = category.PortalId;
            Id = category.Id;
            Name = category.Name;
            Color = category.Color;
            ParentId = (int) category.ParentId;
            FillPortalCategoryRoot(categories);
        }

        public int Id { get; set; }

        public int PortalId { get; set; }

        [Required]
        [StringLength(256)]
        public string Name { get; set; }

        [StringLength(32)]
        public string Color { get; set; }

        public bool IsNew { get; set; }

        public int? ParentId { get; set; }

        public List<PortalCategoryParentModel> PortalCategoriesModel { get; set; }

        /// <summary>
        /// Takes the first root in the list and adds a parent-option tree for each of its direct
        /// subcategories. The root itself is left out. For example, root → {A → {A1}, B} gives the
        /// options A (with child A1) and B.
        /// </summary>
        public void FillPortalCategoryRoot(List<PortalCategory> list)
        {
            PortalCategoriesModel = new List<PortalCategoryParentModel>();
            foreach (PortalCategory portalCategory in list.Where(w => w.IsRoot).FirstOrDefault().PortalSubCategories.ToList())
                PortalCategoriesModel.Add(new PortalCategoryParentModel(portalCategory));
        }
    }

    /// <summary>
    /// Recursive option node for parent-category pickers. Unlike PortalCategoryModel, its children
    /// keep the order of PortalSubCategories and are not sorted by Index.
    /// </summary>
    public class PortalCategoryParentModel
    {
        public int Id { get; set; }

        public string Value { get; set; }

        public List<PortalCategoryParentModel> Children { get; set; }

        public PortalCategoryParentModel(PortalCategory portalCategory)
        {
            Id = portalCategory.Id;
            Value = portalCategory.IsRoot ? PortalAdministrationModels.WithoutCategory : portalCategory.Name;
            Children = portalCategory.PortalSubCategories.Select(s => new PortalCategoryParentModel(s)).ToList();
        }
    }

    public class PortalNewOrEditItem
    {
        public PortalNewOrEditItem() { }

        /// <summary>
        /// Sets up a new portal item with a default color and font-icon class string.
        /// SelectedCategories and TicketCategories are not assigned by this constructor.
        /// </summary>
        public PortalNewOrEditItem(List<ServiceTreeDropDownListItem> serviceTree, List<PortalCategory> categories, int portalId)
        {
            FillServices(serviceTree);
            IsNew = true;
            PortalId = portalId;
            Color = "#ECECEC";
            FontIcon = "fas fa-ticket-alt";
            FillPortalCategoryRoot(categories);
        }

        /// <summary>
        /// Fills the form from an existing item. Services and the category tree are loaded first,
        /// and then the item's fields are copied.
        /// </summary>
        public PortalNewOrEditItem(PortalItem portalItem, List<ServiceTreeDropDownListItem> serviceTree, List<PortalCategory> categories, List<PortalTicketCategoryModel> ticketCategories)
        {
            FillServices(serviceTree);
            FillPortalCategoryRoot(categories);
            PortalId = portalItem.PortalId;
            Name = portalItem.Name;
            Description = portalItem.Description;
            Id = portalItem.Id;
            Color = portalItem.Color;
            FontIcon = portalItem.FontIcon;
            // Only the presence of the image is recorded, so the view can tell whether one exists
            // without the model carrying the image data.
            HasImage = portalItem.Image != null;
            ImageUrlHash = portalItem.ImageUrlHash;
            // Reduces the item's category links to their category ids, which the category picker
            // then marks as selected.
            SelectedCategories = portalItem.PortalItemPortalCategories.Select(s => s.PortalCategoryId).ToList();
            SelectedService = portalItem.ServiceId;
            SelectedTicketType = portalItem.TicketType;
            TicketCategories = ticketCategories;
        }

        public int Id { get; set; }

        public int PortalId { get; set; }

        public bool IsNew { get; set; }

        public bool HasImage { get; set; }

        public string ImageUrlHash { get; set; }

        public bool DeleteIcon { get; set; }

        [Required]
        [Display(Name = "Name", ResourceType = typeof(PortalAdministrationModels))]
        public string Name { get; set; }

        public string Description { get; set; }

        public TicketTypeEnum SelectedTicketType { get; set; }

        public List<PortalTicketCategoryModel> TicketCategories { get; set; }

        public int SelectedService { get; set; }

        public List<int> SelectedCategories { get; set; }

        public List<PortalTicketCategoryModel> TicketCategoryItems { get; set; }

        public string Color { get; set; }

        public PortalCategoryParentModel PortalCategoryRootModel { get; set; }

        public List<ServiceTreeDropDownListItem> Services { get; set; }

        public string FontIcon { get; set; }

        public void FillPortalCategoryRoot(List<PortalCategory> list)
        {
            // Unlike PortalNewOrEditCategory, this keeps the root node itself, labelled "without
            // category", as the top of the tree.
            PortalCategoryRootModel = new PortalCategoryParentModel(list.Where(w => w.IsRoot).FirstOrDefault());
        }

        /// <summary>
        /// Lists the ticket types allowed by the loaded configuration. It is rebuilt on every read.
        /// </summary>
        public List<SelectListItem> TicketTypes
        {
            get
            {
                List<TicketTypeEnum> ticketTypes = RequestorConfig.loadedConfig.GetAllowedTicketTypes();
                // An existing item keeps its current type even when the configuration no longer
                // allows it. For example, if the allowed types are {A, B} and the item has C, the
                // options are A, B, C. A new item sees only A and B.
                if (!IsNew && !ticketTypes.Contains(SelectedTicketType))
                {
                    ticketTypes.Add(SelectedTicketType);
                }
                return ticketTypes.Select(s => new SelectListItem
                                  {
                                      Value = s.ToString(),
                                      Text = Languages.GetText(s)
                                  })
                                  .ToList();
            }
        }

        /// <summary>
        /// Stores the given list itself as Services, without building a new list.
        /// </summary>
        public void FillServices(List<ServiceTreeDropDownListItem> serviceTree)
        {
            Services = serviceTree;
        }
    }

    /// <summary>
    /// A ticket category offered on a portal item, with its selection rules and its items as both a
    /// flat list and a tree.
    /// </summary>
    public class PortalTicketCategoryModel
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public bool Multiselect { get; set; }

        public int? SelectedValue { get; set; }

        public bool SelectionRequired { get; set; }

        public List<CategoryItem> CategoryItems { get; set; }

        public List<PortalTicketCategoryItemModel> TreeCategoryItems { get; set; }

        public bool EndUserAndSmartUserCanEdit { get; set; }

        public bool CanEdit { get; set; }

        /// <summary>
        /// Builds a forest from the flat list. Items with no ParentId become roots, and each root's
        /// descendants are attached recursively by matching ParentId. For example, items 1 (no
        /// parent), 2 (parent 1) and 3 (parent 2) give the tree 1 → 2 → 3.
        /// </summary>
        public void FillTreeCategoryItems(List<CategoryItem> categoryItems)
        {
            TreeCategoryItems = new List<PortalTicketCategoryItemModel>();

            // An item whose ParentId matches no item in the list is never reached, so it does not
            // appear in the tree.
            foreach (CategoryItem categoryItem in categoryItems.Where(wh => wh.ParentId == null))
            {
                PortalTicketCategoryItemModel portalTicketCategoryItemModel = new PortalTicketCategoryItemModel
                {
                    Id = categoryItem.Id,
                    Name = categoryItem.Name,
                    Color = categoryItem.Color,
                    ParentId = categoryItem.ParentId,
                    IsFolder = categoryItem.IsFolder
                };

                TreeCategoryItems.Add(portalTicketCategoryItemModel);

                FillTreeCategoryItemChildren(ref portalTicketCategoryItemModel, categoryItems);
            }
        }

        /// <summary>
        /// Each call scans the whole list for direct children. Total work therefore grows with the
        /// number of nodes times the list length.
        /// </summary>
        private void FillTreeCategoryItemChildren(ref PortalTicketCategoryItemModel model, List<CategoryItem> categoryItems)
        {
            // The id is copied into a local variable before the lambda uses it.
            int parentId = model.Id;

            foreach (CategoryItem categoryItem in categoryItems.Where(wh => wh.ParentId == parentId))
            {
                // The parent's name, folder flag and color are copied into each child, so a view
                // can show a child's parent without walking up the tree. In the earlier example,
                // item 3 gets item 2's name as ParentName.
                PortalTicketCategoryItemModel portalTicketCategoryItemModel = new PortalTicketCategoryItemModel
                {
                    Id = categoryItem.Id,
                    Name = categoryItem.Name,
                    Color = categoryItem.Color,
                    ParentId = categoryItem.ParentId,
                    IsFolder = categoryItem.IsFolder,
                    ParentName = model.Name,
                    ParentIsFolder = model.IsFolder,
                    ParentColor = model.Color,
                };
                
                // This works because Children is initialized to an empty list when each model is
                // created.
                model.Children.Add(portalTicketCategoryItemModel);

                FillTreeCategoryItemChildren(ref portalTicketCategoryItemModel, categoryItems);
            }
        }
    }

    public class PortalTicketCategoryItemModel
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Color { get; set; }

        public int? ParentId { get; set; }

        public bool IsFolder { get; set; }

        public string ParentName { get; set; }

        /// <summary>
        /// Nullable because root items never get a parent, so this stays null for them.
        /// </summary>
        public bool? ParentIsFolder { get; set; }

        public string ParentColor { get; set; }

        /// <summary>
        /// Initialized so FillTreeCategoryItemChildren can add children without creating the list
        /// first.
        /// </summary>
        public List<PortalTicketCategoryItemModel> Children { get; set; } = new List<PortalTicketCategoryItemModel>();
    }

    /// <summary>
    /// Input for creating a product category. Name is required and limited to 256 characters, and
    /// Color is limited to 32.
    /// </summary>
    public class NewProductCategoryModel
    {
        [Required]
        [Display(Name = "Name", ResourceType = typeof(ProductCategoryModels))]
        [MaxLength(256)]
        public string Name { get; set; }

        [Display(Name = "Description", ResourceType = typeof(ProductCategoryModels))]
        public string Description { get; set; }

        [Display(Name = "Color", ResourceType = typeof(ProductCategoryModels))]
        [MaxLength(32)]
        public string Color { get; set; }

        [Display(Name = "SelectedProducts", ResourceType = typeof(ProductCategoryModels))]
        public List<int> SelectedProducts { get; set; }

        /// <summary>
        /// The default color string is applied so the form starts with a color filled in.
        /// </summary>
        public NewProductCategoryModel()
        {
            Color = "#FF9900";
        }
    }

    public class EditProductCategoryModel
    {
        public int Id { get; set; }

        [Required]
        [Display(Name = "Name", ResourceType = typeof(ProductCategoryModels))]
        [MaxLength(256)]
        public string Name { get; set; }

        [Display(Name = "Description", ResourceType = typeof(ProductCategoryModels))]
        public string Description { get; set; }

        public int ProductCount { get; set; }

        [Display(Name = "Color", ResourceType = typeof(ProductCategoryModels))]
        [MaxLength(32)]
        public string Color { get; set; }

        /// <summary>
        /// Only this parameterless constructor applies the default color.
        /// </summary>
        public EditProductCategoryModel()
        {
            Color = "#FF9900";
        }

        /// <summary>
        /// Copies the values from the edit result, including its Color as stored. The default color
        /// is not applied here.
        /// </summary>
        public EditProductCategoryModel(ProductCategoryEditResult productCategory)
        {
            Id = productCategory.Id;
            Name = productCategory.Name;
            Color = productCategory.Color;
            Description = productCategory.Description;
            // Read from the result's product count for display only. It has no validation
            // attributes.
            ProductCount = productCategory.ProductsCount;
        }
    }

    /// <summary>
    /// One row of the product category list, where Products holds a count rather than the products
    /// themselves.
    /// </summary>
    public class ProductCategoryListRow
    {
        public int Id { get; set; }
        
        public string Name { get; set; }
        
        public int Products { get; set; }

        public string Color { get; set; }
    }

    /// <summary>
    /// Groups a product's id with its field models for the product field index view.
    /// </summary>
    public class ProductFieldIndexModel
    {
        public int ProductId { get; set; }
        public List<ProductFieldModel> ProductFields { get; set; }
    }
}
