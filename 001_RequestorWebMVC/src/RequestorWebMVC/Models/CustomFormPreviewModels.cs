/*
 * Carries the data for previewing a service's custom forms together with subject and message
 * settings. The constructor starts with an empty CustomForms list, so a preview with no forms can
 * still be enumerated, and leaves DontShowMessageAndSubject false.
 */
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace RequestorWebMVC.Models
{
    public class CustomFormPreviewModels
    {
        public CustomFormPreviewModels()
        {
            CustomForms = new List<CustomForm>();
            DontShowMessageAndSubject = false;
        }
        public string ServiceName { get; set; }
        public List<CustomForm> CustomForms { get; set; }
        public bool DontShow { get; set; }
        public bool DisableEdit { get; set; }
        public int MessageIndex { get; set; }
        public string SubjectText { get; set; }
        public string Message { get; set; }
        public bool DontShowMessageAndSubject { get; set; }
    }
}
