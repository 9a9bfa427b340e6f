/*
 * Stores and edits print schemas for track time records through a repository, and commits each
 * change with the unit of work. Insert and Update both pass the before and after texts through
 * ValidHtml before storing them. Insert marks a schema as default only when none exist yet.
 * SetAsDefault later moves that flag by clearing it on every currently flagged schema before
 * setting it on the chosen one.
 */
using Requestor.Application.Core.Emails;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Services
{
    public class TrackTimeRecordsPrintSchemaService : ITrackTimeRecordsPrintSchemaService
    {
        #region Privates

        private readonly ITrackTimeRecordsPrintSchemaRepository _trackTimeRecordsPrintSchemaRepository;
        private readonly IUnitOfWork _unitOfWork;

        #endregion

        public TrackTimeRecordsPrintSchemaService(ITrackTimeRecordsPrintSchemaRepository trackTimeRecordsPrintSchemaRepository,
            IUnitOfWork unitOfWork)
        {
            _trackTimeRecordsPrintSchemaRepository = trackTimeRecordsPrintSchemaRepository;
            _unitOfWork = unitOfWork;
        }

        #region Public Actions

        public TrackTimeRecordsPrintSchema Get(int id)
        {
            return _trackTimeRecordsPrintSchemaRepository.Get(id);
        }

        /// <summary>
        /// Columns from the separate list replace whatever the incoming schema carried, and the
        /// record is committed at once with SaveChanges.
        /// </summary>
        public void Insert(TrackTimeRecordsPrintSchema trackTimeRecordsPrintSchema, List<TrackTimeRecordsPrintSchemaColumn> trackTimeRecordsPrintSchemaColumns)
        {
            trackTimeRecordsPrintSchema.TextAfter = ValidHtml(trackTimeRecordsPrintSchema.TextAfter);
            trackTimeRecordsPrintSchema.TextBefore = ValidHtml(trackTimeRecordsPrintSchema.TextBefore);

            trackTimeRecordsPrintSchema.Columns = trackTimeRecordsPrintSchemaColumns;

            // The default flag comes from the current row count, not from the caller. With zero
            // stored schemas the new one becomes default; with one or more it is set to false even
            // if the caller set it to true.
            trackTimeRecordsPrintSchema.IsDefault = _trackTimeRecordsPrintSchemaRepository.Query().Count() == 0;

            _trackTimeRecordsPrintSchemaRepository.Insert(trackTimeRecordsPrintSchema);

            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Loads the stored schema by Id and copies only the listed fields onto it; when no row
        /// matches, the call returns without saving or reporting anything.
        /// </summary>
        public void Update(TrackTimeRecordsPrintSchema trackTimeRecordsPrintSchema, List<TrackTimeRecordsPrintSchemaColumn> trackTimeRecordsPrintSchemaColumns)
        {
            var updateItem = _trackTimeRecordsPrintSchemaRepository.Get(trackTimeRecordsPrintSchema.Id);
            if (updateItem != null)
            {
                updateItem.Name = trackTimeRecordsPrintSchema.Name;
                updateItem.Group = trackTimeRecordsPrintSchema.Group;
                updateItem.ShowSummation = trackTimeRecordsPrintSchema.ShowSummation;
                updateItem.OrderBy = trackTimeRecordsPrintSchema.OrderBy;
                updateItem.TextAfter = ValidHtml(trackTimeRecordsPrintSchema.TextAfter);
                updateItem.TextBefore = ValidHtml(trackTimeRecordsPrintSchema.TextBefore);

                // The tracked column collection is cleared before the new list is assigned, so the
                // schema ends with exactly the passed columns.
                updateItem.Columns.Clear();
                updateItem.Columns = trackTimeRecordsPrintSchemaColumns;

                _trackTimeRecordsPrintSchemaRepository.Update(updateItem);
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Clears the flag on all flagged schemas first, so after the single SaveChanges only the
        /// schema with this id carries IsDefault, even if earlier data had several defaults.
        /// </summary>
        public void SetAsDefault(int id)
        {
            List<TrackTimeRecordsPrintSchema> defaultItems = _trackTimeRecordsPrintSchemaRepository.Query().Where(w => w.IsDefault).ToList();
            foreach (var item in defaultItems)
            {
                item.IsDefault = false;
            }

            var updateItem = _trackTimeRecordsPrintSchemaRepository.Get(id);
            updateItem.IsDefault = true;

            _unitOfWork.SaveChanges();
        }

        public IQueryable<TrackTimeRecordsPrintSchema> TrackTimeRecordsPrintSchemasQueryable()
        {
            return _trackTimeRecordsPrintSchemaRepository.Query();
        }

        public void Delete(int id)
        {
            var getItem = _trackTimeRecordsPrintSchemaRepository.Get(id);
            if (getItem != null)
            {
                _trackTimeRecordsPrintSchemaRepository.Delete(getItem);
                _unitOfWork.SaveChanges();
            }
        }

        #endregion

        #region Private Actions

        /// <summary>
        /// Empty paragraphs are trimmed before sanitizing, and the sanitized result is what gets
        /// stored.
        /// </summary>
        private string ValidHtml(string html)
        {
            html = StringUtils.TrimEmptyHtmlParagraphs(html);
            html = EmailStringUtils.HtmlSanitize(html);
            return html;
        }

        #endregion
    }
}
