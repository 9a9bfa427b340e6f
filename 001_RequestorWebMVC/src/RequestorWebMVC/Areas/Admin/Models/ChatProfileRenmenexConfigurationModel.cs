/*
 * Carries one chat profile's connection settings as a plain property bag; three fields take their
 * display captions from the ChatProfileModels resource class instead of their property names.
 */
using System.ComponentModel.DataAnnotations;

namespace RequestorWebMVC.Areas.Admin.Models
{
    public class ChatProfileRenmenexConfigurationModel
    {
        public int ChatProfileId { get; set; }
        public bool Enabled { get; set; }
        public string Url { get; set; }
        [Display(Name = "Name", ResourceType = typeof(ModelResources.ChatProfileModels))]
        public string CredentialsName { get; set; }
        [Display(Name = "Password", ResourceType = typeof(ModelResources.ChatProfileModels))]
        public string CredentialsPassword { get; set; }
        public string NluKB { get; set; }
        public string QnAKbName { get; set; }
        /// <summary>
        /// The caption key names seconds, but the value is a plain int with no range attribute.
        /// </summary>
        [Display(Name = "MessageDelaySec", ResourceType = typeof(ModelResources.ChatProfileModels))]
        public int MessageDelay { get; set; }
    }
}
