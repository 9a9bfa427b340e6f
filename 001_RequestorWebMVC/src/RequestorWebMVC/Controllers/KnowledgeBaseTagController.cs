/*
 * Gives administrators and operators a screen for knowledge-base tags: deleting a tag, reloading
 * the tag table, and creating or editing a tag with optional custom colours. Every action goes to
 * IKnowledgeBaseService, and the JSON replies carry localized messages for the page to show.
 */
using System.ServiceModel.Security;
using System.Web.Mvc;
using Requestor.Application.Interfaces;
using RequestorWebMVC.Models.Attributes;

namespace RequestorWebMVC.Controllers
{    
    [ExtendedAuthorize(Roles = "Administrator,Operator")]
    [RequestorModuleAuthorize]
    public class KnowledgeBaseTagController : Controller
    {
        private readonly IKnowledgeBaseService _knowledgeBaseService;
        
        public KnowledgeBaseTagController(IKnowledgeBaseService knowledgeBaseService)
        {
            _knowledgeBaseService = knowledgeBaseService;
        }        
        public ActionResult Index()
        {            
            return View();
        }

        public JsonResult Delete(int id)
        {
            // The name is read before the delete so that the confirmation message can still show
            // it after the tag is gone.
            string name = _knowledgeBaseService.GetTag(id).Name;
            _knowledgeBaseService.DeleteTag(id);
            return Json(string.Format(ControllerResources.KnowledgeBaseTagController.TagWasDeleted, name));
        }

        public PartialViewResult ReloadTable()
        {

            return PartialView("_Table", _knowledgeBaseService.AllTags());
        }

        /// <summary>
        /// newTag selects the path: true creates a tag under the given name, and false updates the
        /// tag with this id.
        /// </summary>
        public JsonResult ManageTag(int id, string name, string backgroundColor, bool myOwnColor,string textColor,bool newTag)
        {

            // Without custom colours both colours are stored as empty strings, and any values the
            // client posted are dropped.
            if (!myOwnColor)
            {
                backgroundColor = string.Empty;
                textColor = string.Empty;
            }
            if (myOwnColor)
            {
                // With custom colours, both the text colour and the background colour must be
                // present. A missing one rejects the request before anything is saved.
                if (string.IsNullOrEmpty(textColor) || string.IsNullOrEmpty(backgroundColor))
                {
                    return Json(new { Success = false, Message = ControllerResources.KnowledgeBaseTagController.YouMustChooseBothColors});
                }
            }
            if (newTag)
            {
                // Only creation checks TagExist. A name that is already taken returns Success =
                // false and inserts nothing.
                if (!_knowledgeBaseService.TagExist(name))
                {
                    _knowledgeBaseService.InsertTag(name , backgroundColor , textColor);
                    return Json(new { Success = true, Message = string.Format(ControllerResources.KnowledgeBaseTagController.TagWasCreated, name)});
                }
                
                return Json(new { Success = false, Message = string.Format(ControllerResources.KnowledgeBaseTagController.TagExists, name)});
            }
            //edit
            _knowledgeBaseService.UpdateTag(id , name , backgroundColor , textColor);
            return Json(new { Success = true, Message = ControllerResources.KnowledgeBaseTagController.TagWasEdited});

        }
    }
}
