/*
 * Returns customer notes as a paged collection of nested rows, each with id, text, a UTC add date
 * and the submitter's full name.
 */
using System;

namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// GetCustomerNotes endpoint result
    /// </summary>
    public partial class GetCustomerNotesResult
    {

        public PagedData<CustomerNoteRow> PagedNotes { get; set; }

        public class CustomerNoteRow
        {
            public int Id { get; set; }
            public string Text { get; set; }
            public DateTime DateAddUtc { get; set; }
            public string SubmitterFullName { get; set; }

        }

    }
}
