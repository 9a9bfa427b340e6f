using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Localization;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Models.Extensions;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Trieda slúži pre implementáciu domain modelu <see cref="ApprovalManagement"/> 
    /// a je použitá pre prenos dátových objektov v rámci aplikačnej vrstvy.
    /// </summary>
    public class ApprovalModel
    {
        #region FORMULARE

        /* vsetko co ma MVC 
         * Models pohlad na zoznam, editaciu alebo pridavanie  */

        /// <summary>
        /// Zoznam dostupných IT služieb.
        /// </summary>
        public List<SelectListItem> Services;

        /// <summary>
        /// Zoznam dostupných skupín operátorov.
        /// </summary>
        public List<UserGroupsAjaxSelect2SelectListItem> OperatorGroups;

        /// <summary>
        /// Zoznam dostupných interných skupín.
        /// </summary>
        public List<UserGroupsAjaxSelect2SelectListItem> InternalGroups;

        /// <summary>
        /// Zoznam dostupných zákazníkov.
        /// </summary>
        public List<ExtendedSelectListItem> Customers;

        /// <summary>
        /// Zoznam dostupných používateľov.
        /// </summary>
        public List<SelectListItem> Users;

        /// <summary>
        /// Zoznam dostupných pracovných pozícií.
        /// </summary>
        public List<SelectListItem> WorkPositions;

        /// <summary>
        /// Zoznam dostupných formulárov.
        /// </summary>
        public List<SelectListItem> CustomForms;

        /// <summary>
        /// Názov schvaľovacieho pravidla.
        /// </summary>
        [Display(Name = nameof(ModelResources.ApprovalManagementModels.Name), ResourceType = typeof(ModelResources.ApprovalManagementModels))]
        [Required(ErrorMessageResourceName = nameof(ModelResources.ApprovalManagementModels.PleaseEnterApprovalName), ErrorMessageResourceType = typeof(ModelResources.ApprovalManagementModels))]
        [StringLength(256)]
        [AllowHtml]
        public string Name { get; set; }

        /// <summary>
        /// Popis schvalovacieho pravidla.
        /// </summary>
        [Display(Name = nameof(ModelResources.ApprovalManagementModels.Description), ResourceType = typeof(ModelResources.ApprovalManagementModels))]
        [AllowHtml]
        // string maxLength vo View
        public string Description { get; set; }

        /// <summary>
        /// Príznak neaktívneho schvaľovacieho pravidla.
        /// </summary>
        [Display(Name = nameof(ModelResources.ApprovalManagementModels.Inactive), ResourceType = typeof(ModelResources.ApprovalManagementModels))]
        public bool Disabled { get; set; }

        /// <summary>
        /// Pravidlo platí pre incidenty.
        /// </summary>
        [Display(Name = nameof(ModelResources.ApprovalManagementModels.Incidents), ResourceType = typeof(ModelResources.ApprovalManagementModels))]
        public bool Incidents { get; set; }

        /// <summary>
        /// Pravidlo platí pre servisné požiadavky.
        /// </summary>
        [Display(Name = nameof(ModelResources.ApprovalManagementModels.ServiceRequests), ResourceType = typeof(ModelResources.ApprovalManagementModels))]
        public bool ServiceRequests { get; set; }

        /// <summary>
        /// Pravidlo platí pre problémy.
        /// </summary>
        [Display(Name = nameof(ModelResources.ApprovalManagementModels.Problems), ResourceType = typeof(ModelResources.ApprovalManagementModels))]
        public bool Problems { get; set; }

        /// <summary>
        /// Pravidlo platí pre zmeny.
        /// </summary>
        [Display(Name = nameof(ModelResources.ApprovalManagementModels.Changes), ResourceType = typeof(ModelResources.ApprovalManagementModels))]
        public bool Changes { get; set; }

        /// <summary>
        /// Schvaľuje sa začatie riešenia.
        /// </summary>
        [Display(Name = nameof(ModelResources.ApprovalManagementModels.ApproveTheInitiationOfProceedings), ResourceType = typeof(ModelResources.ApprovalManagementModels))]
        public bool BeginToSolve { get; set; }

        /// <summary>
        /// Schvaľuje sa výsledok riešenia.
        /// </summary>
        [Display(Name = nameof(ModelResources.ApprovalManagementModels.ApproveTheOutcomeOfTheSolution), ResourceType = typeof(ModelResources.ApprovalManagementModels))]
        public bool Resolution { get; set; }

        /// <summary>
        /// Schvaľuje sa dokončenie prípravy.
        /// </summary>
        [Display(Name = nameof(ModelResources.ApprovalManagementModels.ApprovePreparationDone), ResourceType = typeof(ModelResources.ApprovalManagementModels))]
        public bool PreparationDone { get; set; }

        /// <summary>
        /// Schvaľuje sa testovanie.
        /// </summary>
        [Display(Name = nameof(ModelResources.ApprovalManagementModels.ApproveTesting), ResourceType = typeof(ModelResources.ApprovalManagementModels))]
        public bool Testing { get; set; }

        /// <summary>
        /// Zoznam zvolených IT služieb pre schvalovacie pravidlo.
        /// </summary>
        [Display(Name = nameof(ModelResources.ApprovalManagementModels.Services), ResourceType = typeof(ModelResources.ApprovalManagementModels))]
        public List<int> ServicesIds { get; set; }

        /// <summary>
        /// Spôsob vybavenia, či pri schvaľovaní musia schváliť všetci, alebo stačí percento účastníkov.
        /// </summary>
        [Display(Name = nameof(ModelResources.ApprovalManagementModels.ApprovalMode), ResourceType = typeof(ModelResources.ApprovalManagementModels))]
        public ApprovalModeEnum ApproveMode { get; set; }

        /// <summary>
        /// Percento potrebné pre odsúhlasenie v rámci schvaľovacieho pravidla.
        /// <para>Pozn.: Ak je zadané 100% je to ekvivalentne voľbe <see cref="ApproveMode"/> <see cref="ApprovalModeEnum.Everyone"/></para>
        /// </summary>
        [Range(1, 99, ErrorMessageResourceName = nameof(ModelResources.ApprovalManagementModels.NumberMustBeBetween), ErrorMessageResourceType = typeof(ModelResources.ApprovalManagementModels))]
        public int? ApprovePercentage { get; set; }

        /// <summary>
        /// Zmena schvalovania do n-tych dní kedy požiadavka je/nie je schválená. Výpomoc je pre odsúhlasovateľa, nie z podmienok administrátora.
        /// </summary>
        public int? DueInDays { get; set; }

        /// <summary>
        /// Pri declined/zamietnutý nastáva možnosť buď automaticky schválenia alebo automatická obsluha.V prípade obsluhy sa ticket, bude ukončovať uzavretím.
        /// </summary>
        [Display(Name = nameof(ModelResources.ApprovalManagementModels.CloseTicket), ResourceType = typeof(ModelResources.ApprovalManagementModels))]
        public bool CloseTicketWhenDeclined { get; set; }

        /// <summary>
        /// Zoznam vybratých účastník skupín operátorov.
        /// </summary>
        [Display(Name = nameof(ModelResources.ApprovalManagementModels.OperatorGroups), ResourceType = typeof(ModelResources.ApprovalManagementModels))]
        public List<int> OperatorGroupsIds { get; set; }

        /// <summary>
        /// Zoznam vybratých účastník interných skupín.
        /// <para>Neoperátorská skupina napr. Prevádzkari, Dodávateľ.</para>
        /// </summary>
        [Display(Name = nameof(ModelResources.ApprovalManagementModels.InternalGroups), ResourceType = typeof(ModelResources.ApprovalManagementModels))]
        public List<int> InternalGroupsIds { get; set; }

        /// <summary>
        /// Zoznam vybratých zákazníkov ktorý sa skíutočnia vyhodnocovania v prípade schvaľovania.
        /// </summary>
        [Display(Name = nameof(ModelResources.ApprovalManagementModels.Customers), ResourceType = typeof(ModelResources.ApprovalManagementModels))]
        public List<int> CustomersIds { get; set; }

        /// <summary>
        /// Zoznam vybraných používateľov UPN/Skratka/Meno zamestnanca/Telefón/Email.
        /// </summary>
        [Display(Name = nameof(ModelResources.ApprovalManagementModels.UsersIndividually), ResourceType = typeof(ModelResources.ApprovalManagementModels))]
        public List<string> UsersProviderKeys { get; set; }

        /// <summary>
        /// Zoznam vybraných pracovných pozícii.
        /// </summary>
        [Display(Name = nameof(ModelResources.ApprovalManagementModels.WorkPositions), ResourceType = typeof(ModelResources.ApprovalManagementModels))]
        public List<int> SelectedWorkPositions { get; set; }

        /// <summary>
        /// Určuje na aký typ objektu má byť schvaľovanie.
        /// <para>Pozn.: Špeciálna hodnota 0 pre vybranie si z <see cref="InventoryConfigurationItems"/>.</para>
        /// </summary>
        public int ApprovalInitiator { get; set; }

        /// <summary>
        /// Konštruktor inicializuje dát. objekty.
        /// </summary>
        public ApprovalModel()
        {
            // A new rule approves the start of solving by default. The other approval stages stay
            // false until the user ticks them.
            BeginToSolve = true;
            // Zero is the special initiator value that means the approving object is picked from
            // InventoryConfigurationItems.
            ApprovalInitiator = 0;
            // The default voting mode comes with a 50 percent threshold. That threshold is only
            // meaningful when a mode uses the percentage.
            ApproveMode = ApprovalModeEnum.AtLeastOne;
            // 50 lies inside the Range(1, 99) attribute on ApprovePercentage, so an untouched form
            // passes validation. A full 100 is expressed by the Everyone mode rather than by this
            // number.
            ApprovePercentage = 50;
            // These lists start empty rather than null, so views can enumerate them and model
            // binding can add to them without null checks.
            UsersProviderKeys = new List<string>();

            CustomFormFields = new List<SelectListItem>();

            CustomFormFieldItems = new List<SelectListItem>();
            WorkPositions = new List<SelectListItem>();

            // This list is never null after construction. It always begins with the three special
            // approver entries below, in this order, ahead of any items a controller appends.
            ConfigurationItemsApprovingItems = new List<SelectListItem>();  //MVC.View.EditorFor
            #region CONFIG_ITEM_SPECIAL_OBJECTS
            // Each special entry's Value has the form "objectType:specialValue": the integer of
            // SpecialObjectValue, a colon, then the integer of the special enum member. Code
            // reading SelectedConfigurationItemsApprovingItems must split on the colon to tell
            // these apart from ordinary items.
            ConfigurationItemsApprovingItems.Add(new SelectListItem
            {
                Text = $"({Languages.GetText(ApprovalItemApprovingObjectSpecialValueEnum.SubmitterBossWorkPosition)})",
                Value = $"{(int)ApprovalItemApprovingObjectEnum.SpecialObjectValue}:{(int)ApprovalItemApprovingObjectSpecialValueEnum.SubmitterBossWorkPosition}"
            });
            // This entry uses the same "objectType:specialValue" format as the one above, with the
            // asset's champion as the special value.
            ConfigurationItemsApprovingItems.Add(new SelectListItem
            {
                Text = $"({Languages.GetText(ApprovalItemApprovingObjectSpecialValueEnum.WorkPositionsOnConfigurationItem)})",
                Value = $"{(int)ApprovalItemApprovingObjectEnum.SpecialObjectValue}:{(int)ApprovalItemApprovingObjectSpecialValueEnum.WorkPositionsOnConfigurationItem}"
            });
            // This entry uses the same format, with the manager of the asset's champion as the
            // special value. The order of the three entries decides the order they appear in the
            // list.
            ConfigurationItemsApprovingItems.Add(new SelectListItem
            {
                Text = $"({Languages.GetText(ApprovalItemApprovingObjectSpecialValueEnum.ParentWorkPositionsOfWorkPositionsOnConfigurationItem)})",
                Value = $"{(int)ApprovalItemApprovingObjectEnum.SpecialObjectValue}:{(int)ApprovalItemApprovingObjectSpecialValueEnum.ParentWorkPositionsOfWorkPositionsOnConfigurationItem}"
            });
            #endregion
        }

        /// <summary>
        /// Zoznam vybraných formuár polí.
        /// </summary>
        public List<int> CustomFormFieldItemIds { get; set; }

        /// <summary>
        /// Verbnutie k schvaľovaniu formuláru, ktoré je zvolené v rámci stranku vyhodnocovania.
        /// </summary>
        public int? CustomFormId { get; set; }

        /// <summary>
        /// Zvolené pole v rámci schvaľovacieho procesu, ktoré je zvolené pri vytváraní pravidla.
        /// </summary>
        public int? CustomFormFieldId { get; set; }

        /// <summary>
        /// Zoznam voliteľných polí formuláru.
        /// </summary>
        public List<SelectListItem> CustomFormFields { get; set; }

        /// <summary>
        /// Zoznam voliteľných položiek formuláru.
        /// </summary>
        public List<SelectListItem> CustomFormFieldItems { get; set; }

        /// <summary>
        /// Zoznam dostupných položiek IT služby/produktu.
        /// </summary>
        public List<SelectListItem> InventoryConfigurationItems { get; set; }

        /// <summary>
        /// Zoznam vybraných položiek IT služby/produktu.
        /// </summary>
        public List<int> SelectedInventoryConfigurationItems { get; set; }

        /// <summary>
        /// Zoznam CI kategórii.
        /// </summary>
        public List<SelectListItem> InventoryCategories { get; set; }

        /// <summary>
        /// Vybrany ci.
        /// </summary>
        public int SelectedInventoryCategory { get; set; }

        /// <summary>
        /// Zoznam voliteľných položiek prepojených schvaľovateľov.
        /// </summary>
        [Display(Name = "")]
        public List<string> SelectedConfigurationItemsApprovingItems { get; set; }

        /// <summary>
        /// Zoznam voliteľných položiek prepojených schvaľovateľov.
        /// </summary>
        public List<SelectListItem> ConfigurationItemsApprovingItems { get; set; }

        #endregion
    }
}
