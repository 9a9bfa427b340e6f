/*
 * A desktop item subtype that adds free text and an optional deadline.
 */
using System;

namespace Requestor.Domain.Model.Entities
{
    public class DesktopStickyNote : DesktopItem
    {
        public string Text { get; set; }
        public DateTime? Deadline { get; set; }
    }
}
