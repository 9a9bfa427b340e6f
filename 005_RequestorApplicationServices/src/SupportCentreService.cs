/*
 * Manages a three-level help library: areas, categories within an area, and articles within a
 * category. Each entity carries a list of per-language resources that hold its name and
 * description. Create methods insert an entity with one resource in the given culture. Edit
 * methods update the resource for that culture, or add one if the entity lacks it, and leave other
 * languages alone. Every write ends with its own SaveChanges call on the shared unit of work.
 * Article writes are then copied into a Lucene index, and the ChangePosition methods renumber
 * display order in a single save.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Requestor.Application.Core.Emails;
using Requestor.Application.Core.LuceneStuff;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Application.Services
{
    public class SupportCentreService : ISupportCentreService
    {
        private readonly ISupportCentreAreaRepository _supportCentreAreaRepository;
        private readonly ISupportCentreCategoryRepository _supportCentreCategoryRepository;
        private readonly ISupportCentreArticleRepository _supportCentreArticleRepository;
        /// <summary>
        /// Each public write method calls SaveChanges on this once, after making its repository
        /// changes.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;

        public SupportCentreService(ISupportCentreCategoryRepository supportCentreCategoryRepository, ISupportCentreAreaRepository supportCentreAreaRepository, ISupportCentreArticleRepository supportCentreArticleRepository, IUnitOfWork unitOfWork)
        {
            _supportCentreAreaRepository = supportCentreAreaRepository;
            _supportCentreCategoryRepository = supportCentreCategoryRepository;
            _supportCentreArticleRepository = supportCentreArticleRepository;
            _unitOfWork = unitOfWork;
        }

        public SupportCentreArea GetArea(int id)
        {
            return _supportCentreAreaRepository.Get(id);
        }

        public void NewArea(string name, string description, string cultureCode, Image image, System.Drawing.Imaging.ImageFormat imageFormat)
        {
            // The image is stored as bytes in the format the caller chooses, and a null image
            // leaves the new area without one.
            var imageByteArray = image == null ? null : ImageUtils.ConvertImageToByteArray(image, imageFormat);

            _supportCentreAreaRepository.Insert(new SupportCentreArea
            {
                Image = imageByteArray,
                SupportCentreAreaResources = new List<SupportCentreAreaResource>
                {
                    new SupportCentreAreaResource
                    {
                        Name = name,
                        Description = description,
                        Language = cultureCode
                    }
                }
            });
            _unitOfWork.SaveChanges();
        }

        public void EditArea(int id, string name, string description, string cultureCode, Image image, System.Drawing.Imaging.ImageFormat imageFormat)
        {
            // If the id is unknown, the method does nothing and saves nothing, without raising an
            // error.
            var supportCentreArea = GetArea(id);
            if (supportCentreArea != null)
            {
                // A null image keeps the stored one, so DeleteAreaImage is the only way here to
                // clear it.
                if (image != null)
                {
                    var imageBytes = ImageUtils.ConvertImageToByteArray(image, imageFormat);
                    supportCentreArea.Image = imageBytes;
                }

                // Resources are matched on the exact culture code. Editing one language never
                // changes another, and a language not yet present gets a new resource with this
                // name and description.
                var resource = supportCentreArea.SupportCentreAreaResources.FirstOrDefault(fr => fr.Language == cultureCode);
                if (resource == null)
                {
                    supportCentreArea.SupportCentreAreaResources.Add(new SupportCentreAreaResource
                    {
                        Language = cultureCode,
                        Name = name,
                        Description = description
                    });
                }
                else
                {
                    resource.Description = description;
                    resource.Name = name;
                }

                _unitOfWork.SaveChanges();
            }
        }

        public IQueryable<SupportCentreArea> AreasQueryable()
        {
            return _supportCentreAreaRepository.Query();
        }

        public void DeleteArea(int id)
        {
            // Deletion by id is committed at once with its own save.
            _supportCentreAreaRepository.Delete(id);
            _unitOfWork.SaveChanges();
        }

        public void DeleteAreaImage(int id)
        {
            var supportCentreArea = GetArea(id);
            if (supportCentreArea != null)
            {
                // Only the image is cleared, and the area's resources stay as they are.
                supportCentreArea.Image = null;

                _unitOfWork.SaveChanges();
            }
        }

        public byte[] GetAreaPhoto(int areaId, out System.Drawing.Imaging.ImageFormat imageFormat)
        {
            var area = GetArea(areaId);
            // Returns null when the area is missing or has no image.
            byte[] file = area?.Image;
            // JPEG is reported in every case, whatever format NewArea or EditArea used to store
            // the bytes.
            imageFormat = System.Drawing.Imaging.ImageFormat.Jpeg;
            return file;
        }

        public SupportCentreCategory GetCategory(int id)
        {
            return _supportCentreCategoryRepository.Get(id);
        }

        public void NewCategory(int selectedArea, string cultureCode, string name, string description)
        {
            // selectedArea is stored as the foreign key without being checked in this method.
            _supportCentreCategoryRepository.Insert(new SupportCentreCategory
            {
                SupportCentreAreaId = selectedArea,
                SupportCentreCategoryResources = new List<SupportCentreCategoryResource>
                {
                    new SupportCentreCategoryResource
                    {
                        Name = name,
                        Description = description,
                        Language = cultureCode
                    }
                }
            });
            _unitOfWork.SaveChanges();
        }

        public void EditCategory(int id, int selectedArea, string cultureCode, string name, string description)
        {
            var supportCentreCategory = GetCategory(id);
            if (supportCentreCategory != null)
            {
                // The category dialog offers its area too; the one chosen there is kept.
                supportCentreCategory.SupportCentreAreaId = selectedArea;
                // This uses the same per-culture add-or-update rule as EditArea.
                var resource = supportCentreCategory.SupportCentreCategoryResources.FirstOrDefault(fr => fr.Language == cultureCode);
                if (resource == null)
                {
                    supportCentreCategory.SupportCentreCategoryResources.Add(new SupportCentreCategoryResource
                    {
                        Language = cultureCode,
                        Name = name,
                        Description = description
                    });
                }
                else
                {
                    resource.Description = description;
                    resource.Name = name;
                }
                _unitOfWork.SaveChanges();
            }
        }

        public void DeleteCategory(int id)
        {
            _supportCentreCategoryRepository.Delete(id);
            _unitOfWork.SaveChanges();
        }

        public IQueryable<SupportCentreCategory> CategoriesQueryable()
        {
            return _supportCentreCategoryRepository.Query();
        }

        public SupportCentreArticle GetArticle(int id)
        {
            return _supportCentreArticleRepository.Get(id);
        }

        public void NewArticle(int selectedCategory, string cultureCode, string name, string description, bool isConcept, string fullName, string userProviderKey)
        {
            // CreatedUtc is set from the UTC clock at insert time.
            var supportCentreArticle = new SupportCentreArticle
            {
                IsConcept = isConcept,
                CreatedUtc = DateTime.UtcNow,
                FullName = fullName,
                UserProviderKey = userProviderKey,
                SupportCentreCategoryId = selectedCategory,
                SupportCentreArticleResources = new List<SupportCentreArticleResource>
                {
                    new SupportCentreArticleResource
                    {
                        Name = name,
                        Description = description,
                        DescriptionPlainText = EmailStringUtils.Html2Plain(description),
                        Language = cultureCode
                    }
                }
            };

            _supportCentreArticleRepository.Insert(supportCentreArticle);

            _unitOfWork.SaveChanges();

            // The index is updated only after SaveChanges returns, so an exception from the save
            // leaves the index unchanged.
            LuceneSupportCentreArticle.NewArticle(supportCentreArticle);
        }

        public void EditArticle(int id, int selectedCategory, string cultureCode, string name, string description, bool isConcept, string fullName, string userProviderKey)
        {
            var supportCentreArticle = GetArticle(id);
            if (supportCentreArticle != null)
            {
                var resource = supportCentreArticle.SupportCentreArticleResources.FirstOrDefault(fr => fr.Language == cultureCode);
                if (resource == null)
                {
                    supportCentreArticle.SupportCentreArticleResources.Add(new SupportCentreArticleResource
                    {
                        Language = cultureCode,
                        Name = name,
                        Description = description,
                        DescriptionPlainText = EmailStringUtils.Html2Plain(description)
                    });
                }
                else
                {
                    resource.Description = description;
                    resource.DescriptionPlainText = EmailStringUtils.Html2Plain(description);
                    resource.Name = name;
                }

                // CreatedUtc is overwritten with the current time on every edit, and the author
                // fields are replaced with the editor's values.
                supportCentreArticle.CreatedUtc = DateTime.UtcNow;
                supportCentreArticle.FullName = fullName;
                supportCentreArticle.UserProviderKey = userProviderKey;
                supportCentreArticle.IsConcept = isConcept;

                _unitOfWork.SaveChanges();

                // As in NewArticle, the index is refreshed only after a successful save, and only
                // when the article exists.
                LuceneSupportCentreArticle.UpdateArticle(supportCentreArticle);
            }
        }

        public void DeleteArticle(int id)
        {
            _supportCentreArticleRepository.Delete(id);
            _unitOfWork.SaveChanges();

            // The index entry is removed by id after the database delete is saved.
            LuceneSupportCentreArticle.DeleteArticle(id);
        }

        public IQueryable<SupportCentreArticle> ArticlesQueryable()
        {
            // Returns a deferred query that callers can filter and order further before it runs.
            return _supportCentreArticleRepository.Query();
        }

        /// <summary>
        /// Positions follow list order: for ids [7, 3, 9], area 7 gets Index 0, area 3 gets 1 and
        /// area 9 gets 2. Areas not in the list keep their old Index, and an id listed twice ends
        /// with its later position.
        /// </summary>
        public void AreasChangePosition(List<int> ids)
        {
            var ix = 0;
            foreach (var id in ids)
            {
                var supportCentreArea = GetArea(id);
                supportCentreArea.Index = ix;
                _supportCentreAreaRepository.Update(supportCentreArea);
                ix++;
            }
            // One save commits the whole reordering together.
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Categories are renumbered the same way as AreasChangePosition, from 0 in list order.
        /// </summary>
        public void CategoriesChangePosition(List<int> ids)
        {
            var ix = 0;
            foreach (var id in ids)
            {
                var supportCentreCategory = GetCategory(id);
                supportCentreCategory.Index = ix;
                _supportCentreCategoryRepository.Update(supportCentreCategory);
                ix++;
            }
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Articles are renumbered the same way, and the Lucene index is not touched.
        /// </summary>
        public void ArticlesChangePosition(List<int> ids)
        {
            var ix = 0;
            foreach (var id in ids)
            {
                var supportCentreArticle = GetArticle(id);
                supportCentreArticle.Index = ix;
                _supportCentreArticleRepository.Update(supportCentreArticle);
                ix++;
            }
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Saves an article the caller has already changed, as it stands. Unlike the other
        /// EditArticle, it neither recomputes DescriptionPlainText nor updates the Lucene index.
        /// </summary>
        public void EditArticle(SupportCentreArticle article)
        {
            _supportCentreArticleRepository.Update(article);
            _unitOfWork.SaveChanges();
        }
    }
}
