using System.Collections.Generic;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Info about ticket sticky notes.
    /// </summary>
    public class TicketStickyNotesModel
    {
        /// <summary>
        /// IsManager applies to the whole list, not to each note.
        /// </summary>
        public List<TicketStickyNote> TicketStickyNotes { get; set; }

        public bool IsManager { get; set; }
    }

    /// <summary>
    /// Info about ticket sticky note.
    /// </summary>
    public class TicketStickyNoteModel
    {
        /// <summary>
        /// This is the single-note counterpart of TicketStickyNotesModel and carries the same
        /// IsManager flag.
        /// </summary>
        public TicketStickyNote TicketStickyNote { get; set; }

        public bool IsManager { get; set; }
    }
}
