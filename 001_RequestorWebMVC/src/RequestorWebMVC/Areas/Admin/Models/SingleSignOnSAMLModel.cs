/*
 * Holds the admin settings for SAML single sign-on. The three Required attributes are checked by
 * model validation whatever TurnOn holds. A post with the switch off but with an empty login URL,
 * certificate or identificator therefore still fails ModelState validation.
 */
using System.ComponentModel.DataAnnotations;
using Requestor.Domain.Model.Enumerations;

namespace RequestorWebMVC.Areas.Admin.Models
{
    public class SingleSignOnSAMLModel
    {
        public bool TurnOn { get; set; }
        [Required(ErrorMessageResourceName = "RemoteLoginURLRequired", ErrorMessageResourceType = typeof(ModelResources.Administration.SingleSignOnModels))]
        public string RemoteLoginURL { get; set; }
        /// <summary>
        /// The logout URL, end point and button text have no Required attribute and may be left
        /// empty.
        /// </summary>
        public string RemoteLogoutURL { get; set; }
        [Required(ErrorMessageResourceName = "CertificateRequired", ErrorMessageResourceType = typeof(ModelResources.Administration.SingleSignOnModels))]
        public string Certificate { get; set; }
        public IdentificationDataEnum IdentificationData { get; set; }
        [Required(ErrorMessageResourceName = "IdentificatorRequired", ErrorMessageResourceType = typeof(ModelResources.Administration.SingleSignOnModels))]
        public string Identificator { get; set; }
        public string EndPoint { get; set; }
        public string LoginButtonText { get; set; }
    }
}
