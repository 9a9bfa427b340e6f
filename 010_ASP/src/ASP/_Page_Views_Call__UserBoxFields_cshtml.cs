namespace ASP {
    using RequestorWebMVC;
    using System;
    using System.Collections.Generic;
    using System.Web.Mvc;
    using LocalResources.Tickets;
    using Requestor.Application.Core.Localization;
    using Requestor.Application.Core.Roles;
    using Requestor.Application.Core.Users;
    using Requestor.Application.Interfaces;
    using Requestor.Domain.Enumerations;
    using Requestor.Domain.Model.Entities;
    using Requestor.Domain.Model.Enumerations;
    using Requestor.IoC;
    using RequestorWebMVC.Views.Call;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Razor", "3.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Call/_UserBoxFields.cshtml")]
    public class _Page_Views_Call__UserBoxFields_cshtml : System.Web.Mvc.WebViewPage<System.Collections.Generic.IEnumerable<Requestor.Domain.Model.Entities.CallUserBoxField>>
    {
        private static readonly string UserFieldIndent = new string(' ', 24);
        private static readonly string CustomerFieldIndent = new string(' ', 28);

        public _Page_Views_Call__UserBoxFields_cshtml()
        {
        }

        protected global_asax ApplicationInstance
        {
            get
            {
                return (global_asax)Context.ApplicationInstance;
            }
        }

        public override void Execute()
        {
            int index = 0;

            MembershipUserR membershipUser = MembershipR.GetUser();
            IRequestorModuleService requestorModuleService = IoCWorker.Resolve<IRequestorModuleService>();
            var customerBoxCrmIsEnabledForUser = requestorModuleService.IsModuleAvailable(RequestorModuleEnum.Customers, membershipUser.UserProviderKey);

            WriteLiteral("\r\n\r\n<!-- ko if: Fields -->\r\n    <div>\r\n");

            foreach (var boxFields in Model)
            {
                WriteLiteral("            <!-- ko if: Fields[");
                Write(index);
                WriteLiteral("].Type === ");
                Write((int)boxFields.Type);
                WriteLiteral(" -->\r\n");

                if (boxFields.Type == UserDisplayFormFieldEnum.UserField)
                {
                    WriteLiteral("                <div>\r\n                    <a href=\"javascript:void(0);\" class=\"user-info\"" +
                        " data-bind=\"attr: { 'data-userproviderkey': UserProviderKey }, text: FullName\"></a>\r\n");

                    if (customerBoxCrmIsEnabledForUser)
                    {
                        WriteLiteral("                        <div class=\"btn-group\" style=\"margin-left:0px;\">\r\n" +
                            "                            <button type=\"button\" class=\"btn btn-default dropdown-toggle\" data-toggle=\"dropdown\"" +
                            " style=\"padding:0px 5px;border-color:#ffffff;background-color:#ffffff;\">\r\n" +
                            "                                <span class=\"caret\"></span>\r\n" +
                            "                            </button>\r\n" +
                            "                            <ul class=\"dropdown-menu dropdown-menu-left\" role=\"menu\">\r\n" +
                            "                                <li><a href=\"#\" class=\"user-tickets\"" +
                            " data-bind=\"click: function() {showUserGrid(UserProviderKey, FullName);}\">");
                        Write(_TicketView_SubmitterBox.Tickets);
                        WriteLiteral("</a></li>\r\n                                <!-- ko if: IsEndUser || IsSmartUser -->\r\n" +
                            "                                <li><a data-bind=\"attr: {href: RQ_URL + '/Customers/User/' + UserProviderKey}\">");
                        Write(GlobalResources.Global.Edit);
                        WriteLiteral("</a></li>\r\n                                <!-- /ko -->\r\n" +
                            "                            </ul>\r\n                        </div>\r\n");
                    }

                    WriteLiteral("                </div>\r\n");
                }
                else
                {
                    if (boxFields.Type == UserDisplayFormFieldEnum.UserField)
                    {
                        WriteLiteral("                <!-- ko if: Fields[");
                        Write(index);
                        WriteLiteral("].Val !== null && Fields[");
                        Write(index);
                        WriteLiteral("].Id === ");
                        Write(boxFields.UserFieldId);
                        WriteLiteral(" -->\r\n");

                        switch (boxFields.UserField.FieldType)
                        {
                            case UserFieldTypeEnum.UserName:
                            case UserFieldTypeEnum.Department:
                            case UserFieldTypeEnum.DisplayName:
                            case UserFieldTypeEnum.Position:
                            case UserFieldTypeEnum.Address:
                            case UserFieldTypeEnum.CreationDate:
                            case UserFieldTypeEnum.LastLoginDate:
                                WriteTitledValue(Languages.GetText(boxFields.UserField.FieldType), index, UserFieldIndent, string.Empty);
                                break;
                            case UserFieldTypeEnum.Email:
                                WriteLiteral("                        <div class=\"emails\">\r\n                            <div data-bind=\"with: Fields[");
                                Write(index);
                                WriteLiteral("].Val.PrimaryEmail\">\r\n" +
                                    "                                <i class=\"fa fa-envelope-o\" aria-hidden=\"true\"></i>\r\n" +
                                    "                                <a data-bind=\"text: $data, attr: {href: 'mailto:{0}'.format($data)}\">$data</a>\r\n" +
                                    "                            </div>\r\n                            <!-- ko foreach: Fields[");
                                Write(index);
                                WriteLiteral("].Val.SecondaryEmails -->\r\n                            <div>\r\n" +
                                    "                                <i class=\"fa fa-envelope-o\" aria-hidden=\"true\"></i>\r\n" +
                                    "                                <a data-bind=\"text: $data, attr: {href: 'mailto:{0}'.format($data)}\">$data</a>\r\n" +
                                    "                            </div>\r\n                            <!-- /ko -->\r\n                        </div>\r\n");
                                break;
                            case UserFieldTypeEnum.Tags:
                                WriteTags(index, UserFieldIndent);
                                break;
                            case UserFieldTypeEnum.Language:
                                WriteLiteral(UserFieldIndent + "<div>\r\n" + UserFieldIndent + "    <span class=\"field-title\">");
                                Write(Languages.GetText(boxFields.UserField.FieldType));
                                WriteLiteral("</span>\r\n");
                                WriteVisibleTexts(index, UserFieldIndent + "    ", new Enum[]
                                {
                                    LanguageEnum.sk,
                                    LanguageEnum.cs,
                                    LanguageEnum.de,
                                    LanguageEnum.en
                                });
                                WriteLiteral(UserFieldIndent + "</div>\r\n");
                                break;
                            case UserFieldTypeEnum.Phone:
                                WritePhones(membershipUser, index, UserFieldIndent);
                                break;
                            case UserFieldTypeEnum.Role:
                                WriteLiteral(UserFieldIndent + "<div>\r\n" + UserFieldIndent + "    <span class=\"field-title\">");
                                Write(Languages.GetText(boxFields.UserField.FieldType));
                                WriteLiteral("</span>\r\n");
                                WriteVisibleTexts(index, UserFieldIndent + "    ", new Enum[]
                                {
                                    RolesEnum.Administrator,
                                    RolesEnum.Operator,
                                    RolesEnum.SmartUser,
                                    RolesEnum.EndUser,
                                    RolesEnum.Operator
                                });
                                WriteLiteral(UserFieldIndent + "</div>\r\n");
                                break;
                            case UserFieldTypeEnum.Custom:
                                WriteLiteral(UserFieldIndent + "<div>\r\n");
                                WriteCustomField(boxFields.UserField.CustomFieldType, boxFields.UserField.CustomFieldTitle, index, UserFieldIndent + "            ");
                                WriteLiteral(UserFieldIndent + "</div>\r\n");
                                break;
                        }

                        WriteLiteral("                <!-- /ko -->\r\n");
                    }
                    else if ((int)boxFields.Type == (int)UserDisplayFormFieldEnum.Specific)
                    {
                        if (boxFields.UserSimpleRoleSpecificType == UserSimpleRoleDisplayFormFieldTypeEnum.CustomerGroups)
                        {
                            WriteLiteral("                    <!-- ko if: Fields[");
                            Write(index);
                            WriteLiteral("].Val !== null && Fields[");
                            Write(index);
                            WriteLiteral("].Id === null -->\r\n");
                            WriteLiteral("                    <div>\r\n                        <span class=\"field-title\">");
                            Write(Languages.GetText(boxFields.UserSimpleRoleSpecificType));
                            WriteLiteral(":</span>\r\n                        <!-- ko foreach: Fields[");
                            Write(index);
                            WriteLiteral("].Val -->\r\n                        <i class='fas fa-object-group' data-bind=\"style: { color: Color }\"></i> <a data-bind=\"text: Name, attr: {href: RQ_URL " +
                                "+ '/Admin/CustomerGroups/Edit/' + Id}\" href='#'></a><!--ko if: $index() < ($parent.Fields[");
                            Write(index);
                            WriteLiteral("].Val.length - 1) -->,<!--/ko-->\r\n                        <!-- /ko -->" +
                                "\r\n                    </div>\r\n");
                            WriteLiteral("                    <!-- /ko -->\r\n");
                        }

                        if (boxFields.UserSimpleRoleSpecificType == UserSimpleRoleDisplayFormFieldTypeEnum.CustomerField)
                        {
                            WriteLiteral("                    <!-- ko if: Fields[");
                            Write(index);
                            WriteLiteral("].Val !== null && Fields[");
                            Write(index);
                            WriteLiteral("].Id === ");
                            Write(boxFields.CustomerFieldId);
                            WriteLiteral(" -->\r\n");

                            switch (boxFields.CustomerField.FieldType)
                            {
                                case CustomerFieldTypeEnum.Name:
                                case CustomerFieldTypeEnum.CompanyCreationDate:
                                case CustomerFieldTypeEnum.RecordCreationDate:
                                case CustomerFieldTypeEnum.CompanyAddress:
                                    WriteTitledValue(Languages.GetText(boxFields.CustomerField.FieldType), index, CustomerFieldIndent, ":");
                                    break;
                                case CustomerFieldTypeEnum.Email:
                                    WriteLiteral("                            <div class=\"emails\">\r\n                                <!-- ko foreach: Fields[");
                                    Write(index);
                                    WriteLiteral("].Val -->\r\n                                <div>\r\n" +
                                        "                                    <i class=\"fa fa-envelope-o\" aria-hidden=\"true\"></i>\r\n" +
                                        "                                    <a data-bind=\"text: $data, attr: {href: 'mailto:{0}'.format($data)}\">$data</a>\r\n" +
                                        "                                </div>\r\n                                <!-- /ko -->\r\n                            </div>\r\n");
                                    break;
                                case CustomerFieldTypeEnum.CompanyStatus:
                                    WriteLiteral("                            <div>\r\n                                \r\n\r\n" +
                                        "                                <a href=\"javascript:void(0);\" class=\"gray ");
                                    Write(customerBoxCrmIsEnabledForUser
                                        ? "customer-info"
                                        : string.Empty);
                                    WriteLiteral("\" title=\"Společnost\" data-bind=\"attr: { 'data-id': CustomerId }, text: CustomerName\"></a>\r\n");

                                    if (customerBoxCrmIsEnabledForUser)
                                    {
                                        WriteLiteral("                                    <div class=\"btn-group\" style=\"margin-left:0px;\">\r\n" +
                                            "                                        <button type=\"button\" class=\"btn btn-default dropdown-toggle\" data-toggle=\"dropdown\"" +
                                            " style=\"padding:0px 5px;border-color:#ffffff;background-color:#ffffff;\">\r\n" +
                                            "                                            <span class=\"caret\"></span>\r\n" +
                                            "                                        </button>\r\n" +
                                            "                                        <ul class=\"dropdown-menu dropdown-menu-left\" role=\"menu\">\r\n" +
                                            "                                            <li><a href=\"#\" class=\"customer-tickets\"" +
                                            " data-bind=\"click: function() {showCustomerGrid(CustomerId, CustomerName);}\">");
                                        Write(_TicketView_SubmitterBox.Tickets);
                                        WriteLiteral("</a></li>\r\n                                            <li><a" +
                                            " data-bind=\"attr: {href: RQ_URL + '/Customers/Edit/' + CustomerId}\">");
                                        Write(GlobalResources.Global.Edit);
                                        WriteLiteral("</a></li>\r\n                                        </ul>\r\n" +
                                            "                                    </div>\r\n");
                                    }

                                    WriteLiteral("                            </div>\r\n");
                                    break;
                                case CustomerFieldTypeEnum.Phone:
                                    WritePhones(membershipUser, index, CustomerFieldIndent);
                                    break;
                                case CustomerFieldTypeEnum.OpeningHoursRemark:
                                case CustomerFieldTypeEnum.SecondaryWebPage:
                                    WriteTitledValue(Languages.GetText(boxFields.CustomerField.FieldType), index, CustomerFieldIndent, ":");
                                    break;
                                case CustomerFieldTypeEnum.Tags:
                                    WriteTags(index, CustomerFieldIndent);
                                    break;
                                case CustomerFieldTypeEnum.Tax:
                                    WriteTitledValue(Languages.GetText(boxFields.CustomerField.FieldType), index, CustomerFieldIndent, ":");
                                    break;
                                case CustomerFieldTypeEnum.Www:
                                    WriteLiteral("                            <div>\r\n                                <a data-bind=\"text: Fields[");
                                    Write(index);
                                    WriteLiteral("].Val, attr: {href: callSummary.correctUrl(Fields[");
                                    Write(index);
                                    WriteLiteral("].Val)}\" href=\"#\" target=\"_blank\"></a>\r\n                            </div>\r\n");
                                    break;
                                case CustomerFieldTypeEnum.Custom:
                                    WriteLiteral(CustomerFieldIndent + "<div>\r\n");
                                    WriteCustomField(boxFields.CustomerField.CustomFieldType, boxFields.CustomerField.CustomFieldTitle, index, CustomerFieldIndent + "            ");
                                    WriteLiteral(CustomerFieldIndent + "</div>\r\n");
                                    break;
                            }

                            WriteLiteral("                    <!-- /ko -->\r\n");
                        }
                    }
                }

                WriteLiteral("            <!-- /ko -->\r\n");
                index++;
            }

            WriteLiteral("    </div>\r\n<!-- /ko -->");
        }

        private void WriteTitledValue(object title, int index, string indent, string titleEnd)
        {
            WriteLiteral(indent + "<div>\r\n" + indent + "    <span class=\"field-title\">");
            Write(title);
            WriteLiteral(titleEnd + "</span>\r\n" + indent + "    <span data-bind=\"text: Fields[");
            Write(index);
            WriteLiteral("].Val\"></span>\r\n" + indent + "</div>\r\n");
        }

        private void WriteVisibleTexts(int index, string indent, IEnumerable<Enum> values)
        {
            foreach (var value in values)
            {
                WriteLiteral(indent + "<span data-bind=\"visible: Fields[");
                Write(index);
                WriteLiteral("].Val === ");
                Write(Convert.ToInt32(value));
                WriteLiteral("\">");
                Write(Languages.GetText(value));
                WriteLiteral("</span>\r\n");
            }
        }

        private void WriteTags(int index, string indent)
        {
            WriteLiteral(indent + "<div>\r\n" + indent + "    <!-- ko foreach: Fields[");
            Write(index);
            WriteLiteral("].Val -->\r\n" + indent + "    <div class=\"ticket-tag ticket-tag-submitter-box\"" +
                " data-bind=\"style: { backgroundColor: BackgroundColor, color: TextColor, borderColor: BorderColor }\">\r\n" +
                indent + "        <span data-bind=\"text: Name\"></span>\r\n" +
                indent + "    </div>\r\n" +
                indent + "    <!-- /ko -->\r\n" +
                indent + "</div>\r\n");
        }

        private void WritePhones(MembershipUserR membershipUser, int index, string indent)
        {
            WriteLiteral(indent + "<div class=\"phones\">\r\n" + indent + "    <!-- ko foreach: Fields[");
            Write(index);
            WriteLiteral("].Val -->\r\n" + indent + "    <div>\r\n" +
                indent + "        <i class=\"fa fa-phone\" aria-hidden=\"true\"></i>\r\n" +
                indent + "        <span data-bind=\"text: $data\"></span>\r\n");

            if (CallHelper.IsFENROMEXAvailable(membershipUser))
            {
                WriteLiteral(indent + "            <i data-name=\"makeCall\" style=\"display: none; color: green;\"" +
                    " data-bind=\"visible: $root.queueRelations(), click: function() { $root.makeCall($data); }\"" +
                    " class=\"btn btn-default btn-xs fa fa-phone-square\" aria-hidden=\"true\"></i>\r\n");
            }

            WriteLiteral(indent + "    </div>\r\n" + indent + "    <!-- /ko -->\r\n" + indent + "</div>\r\n");
        }

        private void WriteCustomField(CustomFieldTypeEnum? customFieldType, object customFieldTitle, int index, string indent)
        {
            switch (customFieldType)
            {
                case CustomFieldTypeEnum.NumberVAT:
                case CustomFieldTypeEnum.CustomerId:
                case CustomFieldTypeEnum.Residence:
                case CustomFieldTypeEnum.TaxId:
                case CustomFieldTypeEnum.AdditionalData:
                case CustomFieldTypeEnum.ActivityRemark:
                case CustomFieldTypeEnum.OfficialName:
                    WriteLiteral(indent + "<span class=\"field-title\">");
                    Write(customFieldTitle);
                    WriteLiteral("</span>\r\n");
                    WriteLiteral(indent + "<span data-bind=\"text: Fields[");
                    Write(index);
                    WriteLiteral("].Val\"></span>\r\n");
                    break;
                case CustomFieldTypeEnum.BlackList:
                    WriteLiteral(indent + "<span class=\"field-title\">");
                    Write(customFieldTitle);
                    WriteLiteral("</span>\r\n");
                    WriteLiteral(indent + "<i class='fa' aria-hidden='true' data-bind=\"class: Fields[");
                    Write(index);
                    WriteLiteral("].Val ? 'fa-check' : 'fa-times'\"></i>\r\n");
                    break;
                case CustomFieldTypeEnum.DataMailBox:
                    WriteLiteral(indent + "<a data-bind=\"text: Fields[");
                    Write(index);
                    WriteLiteral("].Val, attr: {href: callSummary.correctUrl(Fields[");
                    Write(index);
                    WriteLiteral("].Val)}\" href=\"#\" target=\"_blank\"></a>\r\n");
                    break;
            }
        }
    }
}
