/*
 * Serves one signed-in user's notes: each action gets the user's provider key from MembershipR and
 * passes it with each note lookup, so reads, edits, deletes and exports first go through
 * INoteService.Get with that key. Index lists note panels and opens the first one. Save and
 * GetNote return partials that the page swaps in. Delete and SortNotes answer with JSON. GetColors
 * derives matching text and border colours for a chosen background, and Export streams a note as a
 * PDF.
 */
using Requestor.Application.Core.Export;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Web.Mvc;

namespace RequestorWebMVC.Controllers
{
    [ExtendedAuthorize]
    [RequestorModuleAuthorize]
    public class NotesController : Controller
    {
        /// <summary>
        /// Set once by the constructor and shared by all actions.
        /// </summary>
        private INoteService _noteService = null;

        public NotesController(INoteService noteService)
        {
            _noteService = noteService;
        }

        public ActionResult Index()
        {
            var user = MembershipR.GetUser();
            // Each panel shows EditedUtc when the note has been edited, else CreatedUtc.
            var notesModel = _noteService.GetAll(user.UserProviderKey).Select(sl => new NotePanelModel() { Id = sl.Id, IsPrivate = sl.IsPrivate, Title = sl.Title, Color = sl.Color, DateUpdatedOrCreated = sl.EditedUtc != null ? (System.DateTime)sl.EditedUtc : sl.CreatedUtc }).ToList();
            NoteModel lastNoteModel = null;
            if (notesModel != null && notesModel.Any())
            {
                // Only the first note in the service's order is loaded in full, to fill the
                // editor.
                var note = _noteService.Get(notesModel.FirstOrDefault().Id, user.UserProviderKey);
                lastNoteModel = new NoteModel() { Color = note.Color, Id = note.Id, IsPrivate = note.IsPrivate, New = false, Text = note.Text };
            }

            return View(new NoteIndexModel() { Notes = notesModel, LastNote = lastNoteModel });
        }

        [HttpPost]
        [ValidateInput(false)]
        public PartialViewResult Save(NoteModel model)
        {
            Note note = null;
            var userProviderKey = MembershipR.GetUser().UserProviderKey;
            // Model.New selects create; otherwise Edit runs only when Get with the user's key
            // finds the note.
            if (model.New)
            {
                note = _noteService.Save(new Note() { Color = model.Color, Text = model.Text, IsPrivate = model.IsPrivate, UserProviderKey = userProviderKey });
            }
            else if (_noteService.Get(model.Id, userProviderKey) != null)
            {
                note = _noteService.Edit(new Note() { Color = model.Color, Text = model.Text, IsPrivate = model.IsPrivate, Id = model.Id });
            }
            if (note == null)
            {
                // A null model is rendered when the note was neither created nor found for this
                // user.
                return PartialView("_NotePanel", null);
            }
            return PartialView("_NotePanel", new NotePanelModel() { Id = note.Id, IsPrivate = note.IsPrivate, Title = note.Title, Color = note.Color, DateUpdatedOrCreated = note.EditedUtc != null ? (System.DateTime)note.EditedUtc : note.CreatedUtc });
        }

        public PartialViewResult GetNote(int id)
        {
            var note = _noteService.Get(id, MembershipR.GetUser().UserProviderKey);
            if (note == null)
            {
                // An unknown id comes back with Remove set, so the client can drop that note.
                return PartialView("_Note", new NoteModel() { Id = id, New = false, Remove = note == null });
            }
            return PartialView("_Note", new NoteModel() { Id = id, New = false, Text = note.Text, Color = note.Color, IsPrivate = note.IsPrivate, Remove = note == null });
        }

        public PartialViewResult NewNote()
        {
            // New notes start private, with a fixed pale background.
            return PartialView("_Note", new NoteModel() { New = true, Color = "#FAF6BD", IsPrivate = true });
        }

        public JsonResult Delete(int id)
        {
            var note = _noteService.Get(id, MembershipR.GetUser().UserProviderKey);
            if (note != null)
            {
                _noteService.Delete(id);
            }
            // Returns true whether or not a matching note was found and deleted.
            return Json(true);
        }

        public JsonResult SortNotes(List<int> sortedIds)
        {
            _noteService.SortNote(sortedIds, MembershipR.GetUser().UserProviderKey);
            return Json(new { success = true });
        }

        [HttpPost]
        public JsonResult GetColors(string color)
        {
            Color textColor = Color.Black;
            ColorUtils.TryParseHtmlColor(color, out textColor);
            textColor = ColorUtils.GetTextColor(textColor);
            string borderColor = ColorUtils.GetBorderColor(color);
            // Alpha 170 and 220 of 255 give lighter and stronger see-through versions of the text
            // colour. The client reads these JSON keys by name, so they must keep their spelling.
            return Json(new { color = ColorUtils.ToHtmlRgba(textColor), borderColor = borderColor, transparentColor = ColorUtils.ToHtmlRgba(Color.FromArgb(170, textColor)), hoverTransparendColor = ColorUtils.ToHtmlRgba(Color.FromArgb(220, textColor)) });
        }

        public FileResult Export(int id)
        {
            var note = _noteService.Get(id, MembershipR.GetUser().UserProviderKey);
            if (note != null)
            {
                // The download is named after the note's title with a .pdf extension.
                return new PdfExportNoteResult(note, note.Title + ".pdf");
            }
            // A null result is returned when no note matches the id for this user.
            return null;
        }
    }
}
