/*
 * Manages portals: their category trees, layout spaces with ordered space items, portal items with
 * optional images and category links, languages, favorites and click counts. Methods read and
 * write through the injected repositories and persist by calling the shared unit of work's
 * SaveChanges, in most cases once at the end of each changing method. User-facing reads look up
 * the caller with MembershipR by provider key and pass its operator flag to the item repository's
 * visibility query. Order among space items, categories, portals and item-category links is kept
 * in integer Index fields, numbered 0, 1, 2 by position. Deleting a portal runs DeletePortalItem
 * and DeleteCategory for its children before removing the portal itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Linq.Dynamic;
using System.Web.Hosting;
using Requestor.Application.Core.Utils;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Repository;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Application.Services
{
    public class PortalService : IPortalService
    {
        /// <summary>
        /// Many methods change entities loaded through these repositories and then call only
        /// _unitOfWork.SaveChanges, so those changes persist through the unit of work rather than
        /// through a save on each repository.
        /// </summary>
        private IPortalRepository _portalRepository;
        private IPortalCategoryRepository _portalCategoryRepository;
        private IPortalSpaceRepository _portalSpaceRepository;
        private IPortalSpaceItemRepository _portalSpaceItemRepository;
        private IPortalItemRepository _portalItemRepository;
        private ITicketRepository _ticketRepository;
        private IUnitOfWork _unitOfWork;
        private IPortalItemPortalCategoryRepository _portalItemPortalCategoryRepository;
        private IUserRepository _userRepository;
        private IPortalItemUserClickCounterRepository _portalItemUserClickCounterRepository;
        private IPortalLanguageRepository _portalLanguageRepository;
        private ICategoryItemRepository _categoryItemRepository;


        /// <summary>
        /// Only assigns each dependency to its field; nothing is queried or loaded here.
        /// </summary>
        public PortalService(IUnitOfWork unitOfWork,
            IPortalItemRepository portalItemRepository,
            IPortalLanguageRepository portalLanguageRepository,
            ITicketRepository ticketRepository,
            IPortalRepository portalRepository,
            IPortalSpaceRepository portalSpaceRepository,
            IPortalSpaceItemRepository portalSpaceItemRepository,
            IPortalCategoryRepository portalCategoryRepository,
            IPortalItemPortalCategoryRepository portalItemPortalCategoryRepository,
            IUserRepository userRepository,
            IPortalItemUserClickCounterRepository portalItemUserClickCounterRepository,
            ICategoryItemRepository categoryItemRepository)
        {
            _unitOfWork = unitOfWork;
            _portalItemRepository = portalItemRepository;
            _ticketRepository = ticketRepository;
            _portalRepository = portalRepository;
            _portalSpaceRepository = portalSpaceRepository;
            _portalSpaceItemRepository = portalSpaceItemRepository;
            _portalCategoryRepository = portalCategoryRepository;
            _portalItemPortalCategoryRepository = portalItemPortalCategoryRepository;
            _portalItemUserClickCounterRepository = portalItemUserClickCounterRepository;
            _userRepository = userRepository;
            _portalLanguageRepository = portalLanguageRepository;
            _categoryItemRepository = categoryItemRepository;
        }



        /// <summary>
        /// Builds a complete portal graph and writes it with one Insert and one SaveChanges. A new
        /// portal starts disabled and is the default only when no portal exists yet. Its Index goes
        /// after the current maximum: with existing indexes 0 and 3 the new portal gets 4, and with
        /// none it gets 0. Any guards Max, which throws on an empty sequence. Each new portal also
        /// gets a root category, one space and one language row per entry in languages.
        /// </summary>
        public Int32 InsertPortal(string name, string description, string color, List<LanguageEnum> languages)
        {
            Portal entity = new Portal
            {
                Color = color,
                Description = description,
                Name = name,
                IsDisabled = true,
                IsDefault = !_portalRepository.Query().Any(),
                Index = _portalRepository.Query().Any() ? _portalRepository.Query().Max(m => m.Index) + 1 : 0
            };

            // The root category anchors the top-level categories and the items with no chosen
            // category. GetPortalResult and AddPortalItem find it by IsRoot.
            entity.PortalCategories.Add(new PortalCategory()
            {
                Index = 0,
                Color = "#FF9900",
                IsRoot = true,
                Name = "ROOT"
            });



            // Space items are ordered by Index: the search box comes first at 0 and the portal
            // item list second at 1.
            PortalSpace portalSpace = new PortalSpace()
            {
                PortalSpaceItems =
                {
                    new PortalSpaceSearchboxItem() {Index = 0},
                    new PortalSpacePortalItem() {Index = 1}
                }
            };

            entity.PortalSpaces.Add(portalSpace);

            // When languages is null or empty, the portal is saved with no language rows.
            if (languages != null && languages.Any())
            {
                foreach (LanguageEnum language in languages)
                {
                    entity.PortalLanguages.Add(new PortalLanguage()
                    {
                        Language = language,
                    });
                }
            }

            _portalRepository.Insert(entity);
            _unitOfWork.SaveChanges();

            // Id is read only after SaveChanges has run.
            return entity.Id;
        }

        /// <summary>
        /// Returns the query without running it, so callers can compose filters before anything is
        /// loaded.
        /// </summary>
        public IQueryable<Portal> PortalsQueryable()
        {
            return _portalRepository.Query();
        }

        public Portal GetPortal(int id)
        {
            var portal = _portalRepository.Get(id);
            return portal;
        }

        /// <summary>
        /// Gathers what an admin screen needs for one portal, using separate queries filtered by
        /// PortalId. Items are projected to PortalItemWithoutImage so the image bytes are not
        /// loaded. HasImage records whether an image exists, and ImageUrlHash is carried along with
        /// it.
        /// </summary>
        public PortalAdminResult GetPortalWithICollections(int id)
        {
            var result = new PortalAdminResult();
            result.Portal = _portalRepository.Get(id);
            result.Categories = _portalCategoryRepository.Query().Where(wh => wh.PortalId == id).ToList();
            result.Spaces = _portalSpaceRepository.Query().Where(w => w.PortalId == id).ToList();
            result.Languages = _portalLanguageRepository.Query().Where(w => w.PortalId == id)
                .Select(s => s.Language).ToList();

            result.Items = _portalItemRepository.Query().Where(w => w.PortalId == id)
                .Select(s => new PortalItemWithoutImage()
                {
                    Color = s.Color,
                    Description = s.Description,
                    FontIcon = s.FontIcon,
                    Id = s.Id,
                    Name = s.Name,
                    PortalId = s.PortalId,
                    TicketType = s.TicketType,
                    ServiceName = s.Service.Name,
                    HasImage = s.Image!=null,
                    ImageUrlHash = s.ImageUrlHash,
                    PortalItemPortalCategories = s.PortalItemPortalCategories.ToList()
                })
                .ToList();

            return result;
        }

        /// <summary>
        /// Builds the user-facing view of a portal. The top-level categories are the sub-categories
        /// of the portal's root category, sorted by Index and carrying their child counts. Items
        /// linked to the root come from PortalItemsWithoutCategory. The caller's operator flag is
        /// looked up once through MembershipR and reused for those items.
        /// </summary>
        public PortalResult GetPortalResult(int id, string userProviderKey)
        {
            var membershipUserR = MembershipR.GetUserByUserProviderKey(userProviderKey);
            var portal = _portalRepository.Get(id);

            var result = new PortalResult
            {
                Id = portal.Id,
                Name = portal.Name,
                Color = portal.Color,
                Description = portal.Description,
                Categories = _portalCategoryRepository.Query().FirstOrDefault(f => f.PortalId == id && f.IsRoot)
                    .PortalSubCategories.OrderBy(o => o.Index).Select(c =>
                        new PortalResultCategory()
                        {
                            Id = c.Id,
                            Color = c.Color,
                            Index = c.Index,
                            Name = c.Name,
                            HasChildren = c.PortalSubCategories.Any(),
                            NumberOfSubCategories = c.PortalSubCategories.Count()
                        }).ToList(),
                Spaces = portal.PortalSpaces.ToList(),
                ItemsWithoutCategory = PortalItemsWithoutCategory(id, userProviderKey, membershipUserR.IsOperator)
            };



            // When the portal has a category marked Default, its full content is loaded too,
            // through GetCategoryResult with the same user. Otherwise both default fields stay
            // null.
            result.DefaultCategoryId = _portalCategoryRepository.Query().FirstOrDefault(f => f.PortalId == id && f.Default)?.Id;
            if (result.DefaultCategoryId != null)
                result.DefaultCategory = GetCategoryResult(result.DefaultCategoryId.Value, userProviderKey);

            return result;
        }


        /// <summary>
        /// Returns the visible items linked to the portal's root category. The user's favorites
        /// come first, then the rest by Id. Visibility comes from the repository query with the
        /// given portal id, user key and operator flag. categoryId is taken from the item's first
        /// category link, which is not necessarily its root link when the item sits in several
        /// categories.
        /// </summary>
        public List<PortalItemWithFavorite> PortalItemsWithoutCategory(int id, string userProviderKey, bool isOperator)
        {
            // With descending order, true sorts before false, so items whose Users include the
            // caller come first. The check goes through each link's PortalItem, which is the item
            // itself.
            var q =
                _portalItemRepository.PortalItemsUserCanSeeQuery(id, userProviderKey, isOperator)
                    .Where(w => w.PortalItemPortalCategories.Any(a => a.PortalCategory.IsRoot))
                    .OrderByDescending(o => o.PortalItemPortalCategories.Any(a =>
                        a.PortalItem.Users.Any(a1 => a1.Id == userProviderKey)))
                    .ThenBy(t => t.Id)
                    .Select(s => new PortalItemWithFavorite()
                    {
                        portalItem = s,
                        isFavorite = s.Users.Any(a => a.Id == userProviderKey),
                        categoryId = s.PortalItemPortalCategories.FirstOrDefault().PortalCategoryId
                    });


            return q.ToList();
        }


        /// <summary>
        /// Adds an empty space to an existing portal and returns it with the Id it was saved under.
        /// When the portal is not found, it returns null without saving.
        /// </summary>
        public PortalSpace CreateDefaultSpace(int id)
        {
            var portal = _portalRepository.Get(id);

            if (portal != null)
            {
                var portalSpace = new PortalSpace()
                {
                    PortalId = id
                };

                _portalSpaceRepository.Insert(portalSpace);
                _unitOfWork.SaveChanges();

                return portalSpace;
            }

            return null;
        }

        /// <summary>
        /// Deleting an id that matches no space does nothing.
        /// </summary>
        public void DeleteSpace(int id)
        {
            var portalSpace = _portalSpaceRepository.Get(id);

            if (portalSpace != null)
            {
                _portalSpaceRepository.Delete(portalSpace);
                _unitOfWork.SaveChanges();
            }

        }

        /// <summary>
        /// The three CreateDefaultSpace*Item methods differ only in the item subtype they insert
        /// into the given space. Each one leaves Index unset and returns null without saving when
        /// the space does not exist.
        /// </summary>
        public PortalSpaceHtmlItem CreateDefaultSpaceHtmlItem(int id)
        {
            var portalSpace = _portalSpaceRepository.Get(id);

            if (portalSpace != null)
            {
                var portalSpaceHtmlItem = new PortalSpaceHtmlItem()
                {
                    PortalSpaceId = portalSpace.Id,
                };

                _portalSpaceItemRepository.Insert(portalSpaceHtmlItem);
                _unitOfWork.SaveChanges();

                return portalSpaceHtmlItem;
            }

            return null;
        }

        /// <summary>
        /// Same pattern as CreateDefaultSpaceHtmlItem, but inserts the portal item list subtype.
        /// </summary>
        public PortalSpacePortalItem CreateDefaultSpacePortalItem(int id)
        {
            var portalSpace = _portalSpaceRepository.Get(id);

            if (portalSpace != null)
            {
                var portalSpaceItem = new PortalSpacePortalItem()
                {
                    PortalSpaceId = portalSpace.Id,
                };

                _portalSpaceItemRepository.Insert(portalSpaceItem);
                _unitOfWork.SaveChanges();

                return portalSpaceItem;
            }

            return null;
        }

        /// <summary>
        /// Same pattern as CreateDefaultSpaceHtmlItem, but inserts the search box subtype.
        /// </summary>
        public PortalSpaceSearchboxItem CreateDefaultSpaceSearchboxItem(int id)
        {
            var portalSpace = _portalSpaceRepository.Get(id);

            if (portalSpace != null)
            {
                var portalSpaceItem = new PortalSpaceSearchboxItem()
                {
                    PortalSpaceId = portalSpace.Id,
                };

                _portalSpaceItemRepository.Insert(portalSpaceItem);
                _unitOfWork.SaveChanges();

                return portalSpaceItem;
            }

            return null;
        }

        /// <summary>
        /// Removes one space item; ids that match nothing are ignored.
        /// </summary>
        public void DeleteSpaceItem(int id)
        {
            var portalSpaceItem = _portalSpaceItemRepository.Get(id);

            if (portalSpaceItem != null)
            {
                _portalSpaceItemRepository.Delete(portalSpaceItem);
                _unitOfWork.SaveChanges();
            }

        }

        /// <summary>
        /// Renumbers space items to match the order of ids. For example, ids [7, 3, 9] give item 7
        /// Index 0, item 3 Index 1 and item 9 Index 2. The tracked entities are changed in the loop
        /// and saved once at the end. Every id must exist, because the result of Get is used
        /// directly.
        /// </summary>
        public void SetItemsPosition(List<int> ids)
        {
            int index = 0;
            foreach (var id in ids)
            {
                var item = _portalSpaceItemRepository.Get(id);
                item.Index = index;
                index++;
            }

            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// The as-cast makes this do nothing for ids that are missing or that belong to a non-HTML
        /// space item.
        /// </summary>
        public void UpdateHtmlItemValue(int id, string value)
        {
            var item = _portalSpaceItemRepository.Get(id) as PortalSpaceHtmlItem;

            if (item != null)
            {
                item.Html = value;
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Returns the portal's whole flat category list, root included; callers rebuild the tree
        /// from ParentId.
        /// </summary>
        public List<PortalCategory> GetCategories(int portalId)
        {
            return _portalCategoryRepository.Query().Where(w => w.PortalId == portalId).ToList();
        }

        /// <summary>
        /// A new category goes to the end of its parent's children. GetCategoryIndex returns one
        /// past the highest sibling Index, so with siblings at 0, 1 and 2 the new category gets 3.
        /// </summary>
        public void CreateCategory(string name, string color, int parentId, int portalId)
        {
            _portalCategoryRepository.Insert(new PortalCategory()
            {
                Color = color,
                Name = name,
                ParentId = parentId,
                PortalId = portalId,
                Index = GetCategoryIndex(parentId)
            });

            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Renames and recolors a category that exists; ids that match nothing are ignored.
        /// </summary>
        public void UpdateCategory(int id, string name, string color, int parentId)
        {
            var category = _portalCategoryRepository.Get(id);
            if (category != null)
            {
                category.Name = name;
                category.Color = color;

                // The category is moved to the end of its new parent's children only when the
                // parent actually changes. When the parent stays the same, its Index is kept, so
                // it keeps its place among its siblings.
                if (category.ParentId != parentId)
                {
                    category.ParentId = parentId;
                    category.Index = GetCategoryIndex(parentId);
                }

                _portalCategoryRepository.Update(category);
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Computes the next free position under categoryParentId as the highest sibling Index plus
        /// 1, or 0 when that parent has no children yet. Any guards Max, which throws on an empty
        /// sequence. Siblings are matched by ParentId alone, not by PortalId.
        /// </summary>
        private int GetCategoryIndex(int categoryParentId)
        {
            if (_portalCategoryRepository.Query().Any(w => w.ParentId == categoryParentId))
                return _portalCategoryRepository.Query().Where(w => w.ParentId == categoryParentId).Max(m => m.Index) +
                       1;

            return 0;
        }

        public PortalCategory GetCategory(int id)
        {
            return _portalCategoryRepository.Get(id);
        }

        /// <summary>
        /// Loads one category with its direct sub-categories, sorted by Index, and the items linked
        /// to it that the user can see. Visibility uses the category's own PortalId and the
        /// caller's operator flag, looked up through MembershipR.
        /// </summary>
        public PortalCategoryResult GetCategoryResult(int id, string userProviderKey)
        {
            var category = GetCategory(id);
            var membershipUserR = MembershipR.GetUserByUserProviderKey(userProviderKey);
            var result = new PortalCategoryResult()
            {
                Color = category.Color,
                Id = category.Id,
                Index = category.Index,
                IsRoot = category.IsRoot,
                Name = category.Name,
                ParentCategory = category.ParentCategory,
                ParentId = category.ParentId,
                PortalCategories = category.PortalSubCategories.OrderBy(o => o.Index).ToList()

            };

            // Items come in two groups: first those the caller has marked as favorite, then the
            // others. Within each group, order follows the Index on the item's link to this
            // category, which is the position SortPortalItems writes. Because that Index belongs
            // to the link row, an item placed in two categories can hold a different position in
            // each.
            result.Items = _portalItemRepository.PortalItemsUserCanSeeQuery(category.PortalId, userProviderKey, membershipUserR.IsOperator)
                .Where(w => w.PortalItemPortalCategories.Any(a => a.PortalCategoryId == id))
                .OrderByDescending(o => o.PortalItemPortalCategories.Any(a => a.PortalCategoryId == id && a.PortalItem.Users.Any(a1 => a1.Id == userProviderKey)))
                .ThenBy(o => o.PortalItemPortalCategories.FirstOrDefault(x => x.PortalCategoryId == id && x.PortalItemId == o.Id).Index)
                .Select(s => new PortalCategoryResultItem()
                {
                    Id = s.Id,
                    Name = s.Name,
                    Color = s.Color,
                    FontIcon = s.FontIcon,
                    PortalId = s.PortalId,
                    ServiceId = s.ServiceId,
                    TicketType = s.TicketType,
                    HasImage = s.Image != null,
                    ImageUrlHash = s.ImageUrlHash,
                    Description = s.Description,
                    IsFavorite =  s.Users.Any(a => a.Id == userProviderKey)
                })
                .ToList();

            return result;
        }

        /// <summary>
        /// Ticket references to the category are handed to _ticketRepository.ClearPortalCategories
        /// first. Then the item-category link rows that point at the category are deleted, and only
        /// after that the category itself. Everything is saved in one call at the end. The portal
        /// items themselves are kept.
        /// </summary>
        public void DeleteCategory(int id)
        {
            _ticketRepository.ClearPortalCategories(id);
            foreach (var portalItemPortalCategory in _portalItemPortalCategoryRepository.Query().Where(w => w.PortalCategoryId == id).ToList())
            {
                _portalItemPortalCategoryRepository.Delete(portalItemPortalCategory);
            }

            foreach (var portalItemPortalCategory in _portalItemPortalCategoryRepository.Query().Where(w => w.PortalCategoryId == id).ToList())
            {
                _portalItemPortalCategoryRepository.Delete(portalItemPortalCategory);
            }

            _portalCategoryRepository.Delete(id);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Moves a category one step among its siblings by swapping Index with the neighbour at
        /// Index - 1 (up) or Index + 1 (down). For example, moving up a category at 2 sets the
        /// sibling at 1 to 2 and this category to 1. When no neighbour sits at that position, the
        /// category's own Index still changes, so moving a category at 0 up sets it to -1.
        /// </summary>
        public void ChangeCategoryPosition(int id, Boolean up)
        {
            var category = _portalCategoryRepository.Get(id);
            if (category != null)
            {
                if (up)
                {
                    var categoryChangePosition = _portalCategoryRepository.Query().FirstOrDefault(f => f.ParentId == category.ParentId && f.Index == category.Index - 1);

                    if (categoryChangePosition != null)
                    {
                        categoryChangePosition.Index += 1;
                        _portalCategoryRepository.Update(categoryChangePosition);
                    }


                    category.Index -= 1;
                }
                else
                {
                    var categoryChangePosition = _portalCategoryRepository.Query().FirstOrDefault(f => f.ParentId == category.ParentId && f.Index == category.Index + 1);

                    if (categoryChangePosition != null)
                    {
                        categoryChangePosition.Index -= 1;
                        _portalCategoryRepository.Update(categoryChangePosition);
                    }

                    category.Index += 1;
                }

                _portalCategoryRepository.Update(category);
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Updates name, description and color, then replaces the language set completely. Each
        /// existing PortalLanguage row is deleted and removed from the collection before the new
        /// ones are added. A null or empty languages list leaves the portal with no languages.
        /// </summary>
        public void EditPortalGeneral(int id, string name, string description, string color, List<LanguageEnum> languages)
        {

            var portal = _portalRepository.Get(id);
            if (portal != null)
            {
                portal.Name = name;
                portal.Description = description;
                portal.Color = color;

                // ToList copies the collection, so removing from PortalLanguages inside the loop
                // does not disturb the enumeration.
                foreach (var portalLanguage in portal.PortalLanguages.ToList())
                {
                    _portalLanguageRepository.Delete(portalLanguage);
                    portal.PortalLanguages.Remove(portalLanguage);
                }


                if (languages != null && languages.Any())
                {
                    foreach (LanguageEnum language in languages)
                    {
                        portal.PortalLanguages.Add(new PortalLanguage()
                        {
                            Language = language,
                            PortalId = id
                        });
                    }
                }


                _portalRepository.Update(portal);
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Admin item search in which each filter that is given narrows the query; name is matched
        /// as a substring. With a categoryId, results are ordered by the item's Index on its link
        /// to that category; without one, no order is applied. The projection leaves the image
        /// bytes out, as GetPortalWithICollections does.
        /// </summary>
        public List<PortalItemWithoutImage> GetPortalItems(int portalId, string name = null, TicketTypeEnum? ticketType = null,
            int? serviceId = null, int? categoryId = null)
        {
            var portalItems = _portalItemRepository.Query().Where(w => w.PortalId == portalId);
            if (!String.IsNullOrEmpty(name))
                portalItems = portalItems.Where(w => w.Name.Contains(name));

            if (ticketType != null)
                portalItems = portalItems.Where(w => w.TicketType == ticketType);

            if (serviceId != null)
                portalItems = portalItems.Where(w => w.ServiceId == serviceId);

            if (categoryId != null)
            {
                portalItems = portalItems.Where(w => w.PortalItemPortalCategories.Any(a => a.PortalCategoryId == categoryId)).OrderBy(o=>o.PortalItemPortalCategories.FirstOrDefault(a=>a.PortalCategoryId == categoryId).Index);
            }

            return portalItems.Select(s => new PortalItemWithoutImage()
            {
                Color = s.Color,
                Description = s.Description,
                FontIcon = s.FontIcon,
                Id = s.Id,
                Name = s.Name,
                PortalId = s.PortalId,
                TicketType = s.TicketType,
                ServiceName = s.Service.Name,
                HasImage = s.Image != null,
                ImageUrlHash = s.ImageUrlHash,
                PortalItemPortalCategories = s.PortalItemPortalCategories.ToList()
            }).ToList();
        }

        public PortalItem GetPortalItem(int id)
        {
            return _portalItemRepository.Get(id);
        }

        /// <summary>
        /// Creates a portal item and saves it, with its links, in one call. A null
        /// ticketCategoryItemsIds list is treated as empty. The image bytes produced by ImageUtils
        /// are stored, and ImageUrlHash is derived from those stored bytes.
        /// </summary>
        public void AddPortalItem(string name, string description, TicketTypeEnum ticketType, int serviceId, int portalId, string color,
            List<int> portalCategoriesIds, List<int> ticketCategoryItemsIds, string fontIcon, Image image, ImageFormat imageFormat)
        {
            if (ticketCategoryItemsIds == null)
                ticketCategoryItemsIds = new List<int>();


            // With no categories chosen, the item is linked to the portal's root category, which
            // is where PortalItemsWithoutCategory finds it.
            if (portalCategoriesIds == null || !portalCategoriesIds.Any())
                portalCategoriesIds = _portalCategoryRepository.Query().Where(w => w.PortalId == portalId && w.IsRoot).Select(s => s.Id)
                    .ToList();

            var portalItem = new PortalItem()
            {
                Name = name,
                Description = description,
                PortalId = portalId,
                TicketType = ticketType,
                FontIcon = fontIcon,
                ServiceId = serviceId,
                Color = color,
            };

            if (image != null)
            {
                portalItem.Image = ImageUtils.ConvertImageToByteArray(image, imageFormat);
                portalItem.ImageUrlHash = ImageUtils.GetUrlHash(portalItem.Image, 10);

            }

            if (ticketCategoryItemsIds.Any())
            {
                // Ticket category items are looked up by id; ids that match no row are simply left
                // out.
                var itemCategoryItems = _categoryItemRepository.Query().Where(w => ticketCategoryItemsIds.Contains(w.Id)).ToList();

                foreach (var itemCategoryItem in itemCategoryItems)
                {
                    portalItem.CategoryItems.Add(itemCategoryItem);
                }
            }


            // Link indexes count 0, 1, 2 across the categories in the order the query returns
            // them, not in the order of portalCategoriesIds. So the item gets Index 0 in one
            // category and 1 in the next.
            int index = 0;
            foreach (var portalCategory in _portalCategoryRepository.Query().Where(x => portalCategoriesIds.Contains(x.Id)).ToList())
            {
                portalItem.PortalItemPortalCategories.Add(new PortalItemPortalCategory()
                {
                    PortalCategoryId = portalCategory.Id,
                    Index = index
                });
                index++;
            }



            _portalItemRepository.Insert(portalItem);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Ticket references to the item are cleared through the ticket repository, then its
        /// category links are deleted, and then the item. Everything is saved once at the end.
        /// </summary>
        public void DeletePortalItem(int id)
        {
            _ticketRepository.ClearPortalItems(id);
            foreach (var portalItemPortalCategory in _portalItemPortalCategoryRepository.Query().Where(w => w.PortalItemId == id).ToList())
            {
                _portalItemPortalCategoryRepository.Delete(portalItemPortalCategory);
            }

            _portalItemRepository.Delete(id);


            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Overwrites an existing item's fields and reconciles its links; the id must exist,
        /// because the loaded item is used directly. deleteIcon clears the image first, and a new
        /// image passed in the same call then replaces it. CategoryItems is cleared and rebuilt
        /// from ticketCategoryItemsIds. An empty portalCategoriesIds falls back to the root
        /// category of the item's portal.
        /// </summary>
        public void SavePortalItem(int id, string name, string description, TicketTypeEnum ticketType, int serviceId,
            string color, List<int> portalCategoriesIds, List<int> ticketCategoryItemsIds, Boolean deleteIcon, string fontIcon, Image image,
            ImageFormat imageFormat)
        {
            if (ticketCategoryItemsIds == null)
                ticketCategoryItemsIds = new List<int>();

            var portalItem = _portalItemRepository.Get(id);

            if (portalCategoriesIds == null || !portalCategoriesIds.Any())
                portalCategoriesIds = _portalCategoryRepository.Query().Where(w => w.PortalId == portalItem.PortalId && w.IsRoot).Select(s => s.Id)
                    .ToList();

            portalItem.Name = name;
            portalItem.Description = description;
            portalItem.TicketType = ticketType;
            portalItem.Color = color;
            portalItem.ServiceId = serviceId;
            portalItem.FontIcon = fontIcon;

            if (deleteIcon)
            {
                portalItem.Image = null;
                portalItem.ImageUrlHash = null;
            }


            if (image != null)
            {
                portalItem.Image = ImageUtils.ConvertImageToByteArray(image, imageFormat);
                portalItem.ImageUrlHash = ImageUtils.GetUrlHash(portalItem.Image, 10);
            }


            portalItem.CategoryItems.Clear();
            if (ticketCategoryItemsIds.Any())
            {
                var itemCategoryItems = _categoryItemRepository.Query().Where(w => ticketCategoryItemsIds.Contains(w.Id)).ToList();

                foreach (var itemCategoryItem in itemCategoryItems)
                {
                    portalItem.CategoryItems.Add(itemCategoryItem);
                }
            }


            // Adds a link only for chosen categories the item is not yet in. The new link takes
            // the highest Index currently found among links to that category, or 0 when the
            // category has no links.
            foreach (var npcId in portalCategoriesIds.Where(w => !portalItem.PortalItemPortalCategories.Any(a => a.PortalCategoryId == w)).ToList())
            {
                portalItem.PortalItemPortalCategories.Add(new PortalItemPortalCategory()
                {
                    PortalCategoryId = npcId,
                    Index = !_portalItemPortalCategoryRepository.Query().Any(a => a.PortalCategoryId == npcId) ? 0 : _portalItemPortalCategoryRepository.Query().Where(a => a.PortalCategoryId == npcId).Max(m => m.Index)
                });
            }

            // Deletes links to categories that are no longer chosen. ToList takes a snapshot so
            // the collection is not enumerated while links are being removed. Links that are kept
            // retain their Index.
            foreach (var portalItemPortalCategory in portalItem.PortalItemPortalCategories.Where(s => !portalCategoriesIds.Contains(s.PortalCategoryId)).ToList())
            {
                _portalItemPortalCategoryRepository.Delete(portalItemPortalCategory);
            }


            _portalItemRepository.Update(portalItem);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Renumbers, in list order from 0 upward, the links between the given items and one
        /// category. This is the per-category order that GetCategoryResult and GetPortalItems sort
        /// by. Each id needs an existing link to categoryId, because the result is used directly. A
        /// null list is treated as empty, so nothing changes.
        /// </summary>
        public void SortPortalItems(List<int> sortedIds, int categoryId)
        {
            if (sortedIds == null)
                sortedIds = new List<int>();

            var index = 0;
            foreach (var sId in sortedIds)
            {
                var portalPortalCategoryItem = _portalItemPortalCategoryRepository.Query().FirstOrDefault(f => f.PortalItemId == sId && f.PortalCategoryId == categoryId);
                portalPortalCategoryItem.Index = index;
                index++;
            }

            _unitOfWork.SaveChanges();

        }

        /// <summary>
        /// Renumbers portals in list order. Unknown ids are skipped without using up an index: for
        /// [5, 99, 2] with 99 missing, portal 5 gets Index 0 and portal 2 gets Index 1.
        /// </summary>
        public void SortPortals(List<int> sortedIds)
        {
            if (sortedIds == null)
                sortedIds = new List<int>();

            var index = 0;
            foreach (var pId in sortedIds)
            {
                var portal = _portalRepository.Query().FirstOrDefault(f => f.Id == pId);

                if (portal != null)
                {
                    portal.Index = index;
                    index++;
                }

            }

            _unitOfWork.SaveChanges();

        }

        /// <summary>
        /// Calls DeletePortalItem and DeleteCategory for the portal's children, and each of those
        /// saves on its own. The removal is therefore persisted in several steps before the portal
        /// row itself is deleted. Ids that match no portal are ignored.
        /// </summary>
        public void DeletePortal(int id)
        {
            var portal = _portalRepository.Get(id);
            if (portal != null)
            {
                // ToList copies the collections before the called methods delete their members.
                foreach (var portalItem in portal.PortalItems.ToList())
                {
                    DeletePortalItem(portalItem.Id);
                }

                foreach (var category in portal.PortalCategories.ToList())
                {
                    DeleteCategory(category.Id);
                }


                _portalRepository.Delete(id);
                _unitOfWork.SaveChanges();
            }

        }

        /// <summary>
        /// enable true clears IsDisabled and false sets it. IsDefault is left as it is.
        /// </summary>
        public void DisableOrEnablePortal(int id, Boolean enable)
        {
            var portal = _portalRepository.Get(id);

            if (portal != null)
            {
                portal.IsDisabled = !enable;
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Clears IsDefault on each current default portal, then sets it on the requested portal
        /// only if that portal is enabled. Passing a disabled portal therefore leaves no default
        /// portal at all.
        /// </summary>
        public void SetDefaultPortal(int portalId)
        {
            foreach (var portal in _portalRepository.Query().Where(x => x.IsDefault).ToList())
            {
                portal.IsDefault = false;
            }

            var defaultPortal = _portalRepository.Get(portalId);
            if (!defaultPortal.IsDisabled)
            {
                defaultPortal.IsDefault = true;
            }

            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Loads the item once by id only to learn its PortalId for the visibility query.
        /// </summary>
        public PortalItem GetPortalItemForUser(int id, string userProviderKey)
        {
            var membershipUserR = MembershipR.GetUserByUserProviderKey(userProviderKey);
            var portalItem = _portalItemRepository.Get(id);
            // Returns the item only if the user can see it in its portal, with the caller's
            // operator flag applied; otherwise it returns null.
            return _portalItemRepository.PortalItemsUserCanSeeQuery(portalItem.PortalId, userProviderKey, membershipUserR.IsOperator).FirstOrDefault(w => w.Id == id);
        }

        /// <summary>
        /// Lists a category's direct children in Index order, with child counts. The shape matches
        /// the top-level categories in GetPortalResult, so a client can open the tree one level at
        /// a time.
        /// </summary>
        public List<PortalResultCategory> GetSubCategories(int parentId)
        {
            return _portalCategoryRepository.Query().Where(w => w.ParentId == parentId).OrderBy(or => or.Index).Select(c =>
                    new PortalResultCategory()
                    {
                        Id = c.Id,
                        Color = c.Color,
                        Index = c.Index,
                        Name = c.Name,
                        HasChildren = c.PortalSubCategories.Any(),
                        NumberOfSubCategories = c.PortalSubCategories.Count()
                    })
                .ToList();
        }

        /// <summary>
        /// Stored image bytes are returned reported as Jpeg. When the item has no image, a
        /// placeholder file from the application's content folder is read and reported as Png.
        /// </summary>
        public byte[] GetPhoto(int id, out ImageFormat imageFormat)
        {
            var photo = _portalItemRepository.GetPhoto(id);
            if (photo != null)
            {
                imageFormat = ImageFormat.Jpeg;
                return photo;
            }

            imageFormat = ImageFormat.Png;
            return
                System.IO.File.ReadAllBytes(HostingEnvironment.MapPath("~/Content/img/portal-item-40.png"));
        }

        /// <summary>
        /// Adds the user to the item's Users collection or removes them from it. That collection is
        /// what the listing queries use to mark favorites. Each branch's query matches only when a
        /// change is needed, so favoriting twice or unfavoriting a non-favorite changes nothing,
        /// although SaveChanges still runs.
        /// </summary>
        public void SetPortalItemFavorite(int portalItemId, string userProviderKey, Boolean favorite)
        {
            if (favorite)
            {
                var entity = _portalItemRepository.Query().FirstOrDefault(f => f.Id == portalItemId && !f.Users.Any(a => a.Id == userProviderKey));

                if (entity != null)
                {
                    entity.Users.Add(_userRepository.Get(userProviderKey));
                }
            }
            else
            {
                var entity = _portalItemRepository.Query().FirstOrDefault(f => f.Id == portalItemId && f.Users.Any(a => a.Id == userProviderKey));
                if (entity != null)
                {
                    entity.Users.Remove(_userRepository.Get(userProviderKey));
                }
            }

            _unitOfWork.SaveChanges();

        }

        /// <summary>
        /// Keeps one counter row per item and user. The first click inserts the row with Counter 1
        /// and later clicks increment it, so three clicks leave Counter at 3.
        /// </summary>
        public void IncreaseClickCounter(int portalItemId, string userProviderKey)
        {
            var entity = _portalItemUserClickCounterRepository.Query()
                .FirstOrDefault(f => f.PortalItemId == portalItemId && f.UserProviderKey == userProviderKey);

            if (entity == null)
            {
                _portalItemUserClickCounterRepository.Insert(new PortalItemUserClickCounter()
                {
                    PortalItemId = portalItemId,
                    UserProviderKey = userProviderKey,
                    Counter = 1
                });
            }
            else
            {
                entity.Counter += 1;
            }


            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// The repository builds the home lists with the caller's operator flag. Each list is then
        /// cut to its first 10 entries, so the order the repository sets decides which entries
        /// remain.
        /// </summary>
        public PortalHomeItemsResult GetPortalHomeItems(int portalId, string userProviderKey)
        {
            var membershipUserR = MembershipR.GetUserByUserProviderKey(userProviderKey);
            var result = _portalItemRepository.GetPortalHomeItems(portalId, userProviderKey, membershipUserR.IsOperator);

            result.MostClickedItems = result.MostClickedItems.Take(10).ToList();
            result.MyMostClickedItems = result.MyMostClickedItems.Take(10).ToList();
            result.TopFavoriteItems = result.TopFavoriteItems.Take(10).ToList();
            return result;
        }

        /// <summary>
        /// Returns the query of all the portal's categories without running it, so callers can
        /// filter further.
        /// </summary>
        public IQueryable<PortalCategory> PortalCategoriesQuery(int portalId)
        {
            return _portalCategoryRepository.Query().Where(x => x.PortalId == portalId);
        }

        /// <summary>
        /// Keeps at most one default category per portal by clearing the current default of the
        /// same portal before setting the requested one. Calling this on the category that is
        /// already default clears and then sets the same entity, so it stays default.
        /// </summary>
        public void SetCategoryAsDefault(int id)
        {
            var category = _portalCategoryRepository.Get(id);
            var default_category = _portalCategoryRepository.Query().FirstOrDefault(f => f.PortalId == category.PortalId && f.Default);

            if (default_category != null)
            {
                default_category.Default = false;
            }

            if (category != null)
            {
                category.Default = true;
            }

            _unitOfWork.SaveChanges();


        }

        /// <summary>
        /// Matches only a category that is currently default, so other ids change nothing. No other
        /// category is made default in its place.
        /// </summary>
        public void UnsetCategoryAsDefault(int id)
        {
            var category = _portalCategoryRepository.Query().FirstOrDefault(f => f.Default && f.Id == id);

            if (category != null)
            {
                category.Default = false;
            }

            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Adds a space, built from imported settings, to the first portal the query returns;
        /// nothing happens when no portal exists. The title becomes an h1, and the subtitle is
        /// added as an h2 only when it contains text. The search box and the item list follow at
        /// Index 1 and 2.
        /// </summary>
        public void ImportSettingsFromConfigXml(string title, string subtitle, string rightBoxCustomText)
        {
            Portal portal = _portalRepository.Query().FirstOrDefault();

            if (portal != null)
            {
                PortalSpace portalSpace = new PortalSpace()
                {
                    PortalSpaceItems =
                    {
                        new PortalSpaceHtmlItem()
                        {
                            Index = 0,
                            Html = "<h1>"+title+"</h1>"+(!string.IsNullOrWhiteSpace(subtitle) ? "<h2>"+subtitle+"</h2>":"" )
                        },
                        new PortalSpaceSearchboxItem() {Index = 1},
                        new PortalSpacePortalItem() {Index = 2},
                    }
                };


                // A rightBoxCustomText with content adds one more HTML item holding that text as
                // it is.
                if (!string.IsNullOrWhiteSpace(rightBoxCustomText))
                {
                    portalSpace.PortalSpaceItems.Add(new PortalSpaceHtmlItem() {Index = 0, Html = rightBoxCustomText});
                }


                portal.PortalSpaces.Add(portalSpace);
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Passes straight through to the repository's visibility query, so callers can compose
        /// further filters on it.
        /// </summary>
        public IQueryable<PortalItem> PortalItemsUserCanSeeQuery(int portalId, string userProviderKey, bool isOperator)
        {
            return _portalItemRepository.PortalItemsUserCanSeeQuery(portalId, userProviderKey, isOperator);
        }

        /// <summary>
        /// True when at least one portal is enabled.
        /// </summary>
        public bool IsAnyPortalAvailable()
        {
            return _portalRepository.Query().Any(x => x.IsDisabled == false);
        }
    }
}
