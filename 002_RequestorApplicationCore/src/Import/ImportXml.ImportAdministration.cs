/*
 * Loads parsed import data (knowledge-base articles, customers, internal and operator groups,
 * products and users) into the application's repositories, one entity kind per public method. Each
 * method walks one of the class's import collections and persists through the shared unit of work,
 * mostly saving after every entity so its generated id is available to the next step. Article
 * import writes old-to-new id pairs into text files under App_Data/Imports, then attaches copied
 * files and rewrites attachment placeholders in the article HTML. Products are imported in batches
 * by index, and ImportTypeEnum decides whether an existing product name aborts, is skipped or is
 * updated.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using System.Xml.Serialization;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.KnowledgeBase;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using System.Data.Entity.Validation;
using System.Data.Entity;

namespace Requestor.Application.Core.Import
{
    /// <summary>
    /// Класс работы с импортированными данными
    /// </summary>
    public partial class ImportXml
    {
        #region Kb Article

        /// <summary>
        /// Создание статей
        /// </summary>
        public void Import_KbArtilces()
        {
            foreach (var importKbArticle in KbArticles)
            {
                // Plain text is derived from the imported HTML rather than taken from the import,
                // and the view counter starts at zero.
                var article = new KbArticle()
                {
                    CreatedUTC = importKbArticle.CreatedUTC,
                    Title = importKbArticle.Title,
                    TitleForTree = importKbArticle.TitleForTree,
                    TextHtml = importKbArticle.TextHtml,
                    TextPlain = Emails.EmailStringUtils.Html2Plain(importKbArticle.TextHtml),
                    Showed = 0
                };

                // Category names come as one semicolon-separated string; each name is looked up
                // exactly, and names with no stored category are dropped, so "A;B" with only A
                // present links one category.
                article.Categories = new List<KbCategory>();
                //Найдем и добавим категории
                string[] array = importKbArticle.CategoryName.Split(';');
                foreach (string category in array)
                {
                    var c = _categoryRepository.Query().FirstOrDefault(fr => fr.Name == category);
                    if (c != null)
                    {
                        article.Categories.Add(c);
                    }
                }

                _articleRepository.Insert(article);
                // Saving right after the insert assigns article.Id, which the mapping file line
                // and every attachment's ArticleId below depend on.
                _unitOfWork.SaveChanges();


                //Подготавливаем файл для соотвествия id статей
                string folderPath = HostingEnvironment.MapPath("~/App_Data/Imports");
                // Each article adds one line "OldId;NewId", for example old id 17 saved as 42
                // gives "17;42"; the file is chosen per article by its flag.
                string fileName = "Kb.txt";
                // Articles flagged IsKbPritenor get their id pairs in a separate mapping file.
                if (importKbArticle.IsKbPritenor)
                {
                    fileName = "KbPritenor.txt";
                }
                string filePath = Path.Combine(folderPath, fileName);
                // An existing file is appended to, so pairs accumulate across articles and across
                // runs; the first article to use a file creates it.
                if (File.Exists(filePath))
                {
                    using (FileStream fs = new FileStream(filePath, FileMode.Append))
                    using (StreamWriter sw = new StreamWriter(fs))
                    {
                        sw.WriteLine(importKbArticle.OldId + ";" + article.Id);
                    }
                }
                else
                {
                    using (FileStream fs = new FileStream(filePath, FileMode.CreateNew))
                    using (StreamWriter sw = new StreamWriter(fs))
                    {
                        sw.WriteLine(importKbArticle.OldId + ";" + article.Id);
                    }
                }

                if (importKbArticle.Files != null && importKbArticle.Files.Count > 0)
                {
                    foreach (var importKbArticleFile in importKbArticle.Files)
                    {
                        //Копирование файла в папку АппДата/Кб/КбАкркл/1234...
                        //И получение битового массива файла
                        Attachment attachment = KnowledgeBaseAttachments.CopyAttachmentToAppData(importKbArticleFile.FilePath);
                        // When the copy returns no attachment the file is skipped and its
                        // placeholder stays in the article HTML unchanged.
                        if (attachment != null)
                        {
                            //Создание новой сущности
                            var kbArticleAttachment = new KbArticleAttachment
                            {
                                ArticleId = article.Id,
                                ContentLength = attachment.ContentLength,
                                ContentType = attachment.ContentType,
                                IsImage = attachment.ContentType?.StartsWith("image/") ?? false,
                                FileName = attachment.FileName,
                                RealFileName = Path.GetFileName(importKbArticleFile.FilePath),
                            };

                            _articleAttachmentRepository.Insert(kbArticleAttachment);
                            // This save gives the attachment its id, which the placeholder rewrite
                            // below needs.
                            _unitOfWork.SaveChanges();

                            //Установка аттача
                            article.TextHtml = article.TextHtml.Replace("%ATTACHMENT:" + importKbArticleFile.Id + "%", "%URLFORATTACHMENT:" + kbArticleAttachment.Id + "%");
                            // Persists the HTML in which a placeholder such as %ATTACHMENT:5% for
                            // import file 5 became %URLFORATTACHMENT:31% for stored attachment 31.
                            _unitOfWork.SaveChanges();
                        }
                    }
                }
            }

        }

        #endregion

        #region Customer


        /// <summary>
        /// Импорт всех пользователей
        /// </summary>
        public void Import_Customers()
        {
            foreach (var importCustomer in Customers)
            {
                // Every customer goes through the single-customer overload with CancelImport.
                Import_Customers(importCustomer, ImportTypeEnum.CancelImport);
            }
            // Import_Customers(ImportCustomer) only collects the new customers; they are stored here, as the batch import does.
            _customerRepository.BulkInsert(newImportCustomers);
            // The bulk insert and this save happen once after the loop, so customers are stored
            // together rather than one by one.
            _unitOfWork.SaveChanges();
        }
        #endregion

        #region Internal Group

        /// <summary>
        /// Создание внутренних групп
        /// </summary>
        public void Import_InternalGroups()
        {
            foreach (var importInternalGroup in InternalGroups)
            {
                // The time zone is not imported; each group gets the default time zone from the
                // loaded configuration.
                var internalGroup = new InternalGroup()
                {
                    Name = importInternalGroup.Name,
                    Description = importInternalGroup.Description,
                    Disabled = importInternalGroup.Disabled,
                    Location = importInternalGroup.Location,
                    TimeZone = RequestorConfig.loadedConfig.DefaultTimeZone
                };

                _internalGroupRepository.Insert(internalGroup);
                _unitOfWork.SaveChanges();
            }
        }
        #endregion

        #region Operator Group

        /// <summary>
        /// Создание групп операторов
        /// </summary>
        public void Import_OperatorGroups()
        {
            foreach (var importOperatorGroup in OperatorGroups)
            {
                var operatorGroup = new OperatorGroup()
                {
                    Name = importOperatorGroup.Name,
                    Description = importOperatorGroup.Description,
                };

                // Groups are saved one at a time in collection order.
                _operatorGroupRepository.Insert(operatorGroup);
                _unitOfWork.SaveChanges();
            }
        }
        #endregion

        #region Product

        /// <summary>
        /// Создание товаров
        /// </summary>
        public int Import_Products(int index, int countForImport, ImportTypeEnum importType)
        {
            // Returns the index to resume from on the next call. Example: with 10 products, index
            // 0 and countForImport 4, items 0 to 3 are imported, lastIndex ends at 3 and 4 is
            // returned; an empty Products list returns 0.
            int lastIndex = index;
            if (Products.Count == 0)
            {
                return 0;
            }

            int count = 0;
            for (int i = index; i < Products.Count; i++)
            {
                // Stops once this call has imported the requested batch size.
                if (count == countForImport)
                {
                    break;
                }
                // A product that throws stops the batch, but products handled earlier in it have
                // already been saved.
                Import_Product(Products[i], importType);
                ++count;
                lastIndex = i;
            }

            return lastIndex + 1;
        }

        private void Import_Product(ImportProduct importProduct, ImportTypeEnum importType)
        {
            // CancelImport treats an existing product with the same name as an error and throws.
            if (importType == ImportTypeEnum.CancelImport)
            {
                if (_productRepository.Query().Where(x => x.Name == importProduct.Name).Any())
                {
                    throw new Exception("Product exists in database");
                }
            }

            // SkipExist leaves an existing product with the same name untouched.
            if (importType == ImportTypeEnum.SkipExist)
            {
                if (_productRepository.Query().Where(x => x.Name == importProduct.Name).Any())
                {
                    return;
                }
            }

            if (importType == ImportTypeEnum.UpdateExist)
            {
                // UpdateExist changes only fields the import actually fills: empty strings and a
                // missing category id keep the stored values.
                if (_productRepository.Query().Where(x => x.Name == importProduct.Name).Any())
                {
                    var product = _productRepository.Query().FirstOrDefault(x => x.Name == importProduct.Name);
                    if (!String.IsNullOrEmpty(importProduct.Name))
                    {
                        product.Name = importProduct.Name;
                    }
                    if (!String.IsNullOrEmpty(importProduct.Code))
                    {
                        product.Code = importProduct.Code;
                    }
                    if (!String.IsNullOrEmpty(importProduct.Color))
                    {
                        product.Color = importProduct.Color;
                    }
                    if (!String.IsNullOrEmpty(importProduct.Description))
                    {
                        product.Description = importProduct.Description;
                    }
                    if (importProduct.CategoryId.HasValue)
                    {
                        product.ProductCategoryId = importProduct.CategoryId;
                    }

                    _productRepository.Update(product);
                    _unitOfWork.SaveChanges();
                    return;
                }
            }

            // Reached for new names in every mode, and for any name when the mode is none of the
            // three checked above; a missing color defaults to "#FF9900".
            _productService.CreateProduct(importProduct.Name, importProduct.Code, importProduct.Description,
                importProduct.CategoryId, importProduct.FontIcon, true, importProduct.Color ?? "#FF9900", null, null);
            _unitOfWork.SaveChanges();
        }

        #endregion

        #region User

        /// <summary>
        /// Создание пользователей
        /// </summary>
        public void Import_Users()
        {
            try
            {
                foreach (var importUser in Users)
                {
                    // Every user is imported with CancelImport, false for the third argument and
                    // database authentication.
                    Import_User(importUser, ImportTypeEnum.CancelImport, false, AutheticationTypeEnum.Database);
                }

            }
            catch (DbEntityValidationException ex)
            {
                // Validation errors from saving users are passed on to the caller; other
                // exceptions propagate without this handler.
                throw ex;
            }
        }

        #endregion
    }
}
