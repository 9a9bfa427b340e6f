namespace Requestor.Application.Interfaces
{
    #region

    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Linq;

    using Requestor.Domain.Model.Entities;

    #endregion

    /// <summary>
    /// Requestor service interface used for the Support Centre.
    /// </summary>
    public interface ISupportCentreService
    {
        /// <summary>
        /// Returns an  IQueryable instance to query the datastore.
        /// AND Ordered by name
        /// </summary>
        /// <returns></returns>
        IQueryable<SupportCentreArea> AreasQueryable();

        /// <summary>
        /// Returns an  IQueryable instance to query the datastore.
        /// AND Ordered by name.
        /// </summary>
        /// <returns></returns>
        IQueryable<SupportCentreCategory> CategoriesQueryable();

        /// <summary>
        /// Gets an area.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        SupportCentreArea GetArea(int id);

        /// <summary>
        /// Adds a new area.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="description"></param>
        /// <param name="cultureCode"></param>
        /// <param name="image"></param>
        /// <param name="imageFormat"></param>
        void NewArea(string name, string description, string cultureCode, Image image, ImageFormat imageFormat);

        /// <summary>
        /// Edits an area.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="description"></param>
        /// <param name="cultureCode"></param>
        /// <param name="image"></param>
        /// <param name="imageFormat"></param>
        void EditArea(int id, string name, string description, string cultureCode, Image image, ImageFormat imageFormat);

        /// <summary>
        /// Deletes an area.
        /// </summary>
        /// <param name="id"></param>
        void DeleteArea(int id);

        /// <summary>
        /// Deletes an area image.
        /// </summary>
        /// <param name="id"></param>
        void DeleteAreaImage(int id);

        /// <summary>
        /// Get area photo image.
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="imageFormat"></param>
        /// <returns></returns>
        byte[] GetAreaPhoto(int areaId, out ImageFormat imageFormat);

        /// <summary>
        /// Gets a category.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        SupportCentreCategory GetCategory(int id);

        /// <summary>
        /// Adds a new category.
        /// </summary>
        /// <param name="selectedArea"></param>
        /// <param name="cultureCode"></param>
        /// <param name="name"></param>
        /// <param name="description"></param>
        void NewCategory(int selectedArea, string cultureCode, string name, string description);

        /// <summary>
        /// Edits a category.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="selectedArea"></param>
        /// <param name="cultureCode"></param>
        /// <param name="name"></param>
        /// <param name="description"></param>
        void EditCategory(int id, int selectedArea, string cultureCode, string name, string description);

        /// <summary>
        /// Deletes a category.
        /// </summary>
        /// <param name="id"></param>
        void DeleteCategory(int id);

        /// <summary>
        /// Gets an article.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        SupportCentreArticle GetArticle(int id);

        /// <summary>
        /// Adds a new article.
        /// </summary>
        /// <param name="selectedCategory"></param>
        /// <param name="cultureCode"></param>
        /// <param name="name"></param>
        /// <param name="description"></param>
        /// <param name="isConcept"></param>
        /// <param name="fullName"></param>
        /// <param name="userProviderKey"></param>
        void NewArticle(int selectedCategory, string cultureCode, string name, string description, bool isConcept, string fullName, string userProviderKey);

        /// <summary>
        /// Edits an article.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="selectedCategory"></param>
        /// <param name="cultureCode"></param>
        /// <param name="name"></param>
        /// <param name="description"></param>
        /// <param name="isConcept"></param>
        /// <param name="fullName"></param>
        /// <param name="userProviderKey"></param>
        void EditArticle(int id, int selectedCategory, string cultureCode, string name, string description, bool isConcept, string fullName, string userProviderKey);

        /// <summary>
        /// Edits an article.
        /// </summary>
        /// <param name="article"></param>
        void EditArticle(SupportCentreArticle article);

        /// <summary>
        /// Deletes an article.
        /// </summary>
        /// <param name="id"></param>
        void DeleteArticle(int id);

        /// <summary>
        /// Returns an  IQueryable instance to query the datastore.
        /// AND Ordered by name.
        /// </summary>
        /// <returns></returns>
        IQueryable<SupportCentreArticle> ArticlesQueryable();

        /// <summary>
        /// Change areas position.
        /// </summary>
        /// <param name="ids"></param>
        void AreasChangePosition(List<int> ids);

        /// <summary>
        /// Change categories position.
        /// </summary>
        /// <param name="ids"></param>
        void CategoriesChangePosition(List<int> ids);

        /// <summary>
        /// Change articles position.
        /// </summary>
        /// <param name="ids"></param>
        void ArticlesChangePosition(List<int> ids);
    }
}
