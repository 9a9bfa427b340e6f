/*
 * Carries a new body for the message with this Id, a flag for whether it is HTML, and new
 * attachments.
 */
using RequestorApiDataStructures.DataStructures;
using System.Collections.Generic;

namespace RequestorApiDataStructures.Posts
{
    public class EditMessagePost
    {
        public int Id { get; set; }

        public string Message { get; set; }

        public bool Html { get; set; }

        public List<NewAttachment> Attachments { get; set; }
    }
}
