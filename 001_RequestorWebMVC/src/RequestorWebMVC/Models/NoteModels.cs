using System;
using System.Collections.Generic;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// The notes page: the user's note panels and the last note opened.
    /// </summary>
    public class NoteIndexModel
    {
        public List<NotePanelModel> Notes { get; set; }
        public NoteModel LastNote { get; set; }
    }

    /// <summary>
    /// One note in the list of notes.
    /// </summary>
    public class NotePanelModel
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Color { get; set; }
        public bool IsPrivate { get; set; }
        public DateTime DateUpdatedOrCreated { get; set; }
    }

    /// <summary>
    /// A note being shown or edited; New marks a note not saved yet, Remove one that no longer exists.
    /// </summary>
    public class NoteModel
    {
        public int Id { get; set; }
        public bool New { get; set; }
        public bool Remove { get; set; }
        public string Text { get; set; }
        public string Color { get; set; }
        public bool IsPrivate { get; set; }
    }
}
