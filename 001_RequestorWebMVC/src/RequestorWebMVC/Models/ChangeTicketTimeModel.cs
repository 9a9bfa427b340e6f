/*
 * Holds an optional date and an optional time, with the time shown as HH:mm in edit mode, plus a
 * DateType string.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace RequestorWebMVC.Models
{
    public class ChangeTicketTimeModel
    {
        [DataType(DataType.Date)]
        public DateTime? Date { get; set; }

        [DataType(DataType.Time)]
        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:HH:mm}")]
        public DateTime? Time { get; set; }

        public string DateType { get; set; }
    }
}
