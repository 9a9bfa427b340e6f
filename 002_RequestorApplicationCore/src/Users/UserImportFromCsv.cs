/*
 * Reads an uploaded CSV file from the user-import attachment folder and turns each record into an
 * ImportUser. The result is an ImportXml whose Users list is filled, while its Customers,
 * InternalGroups and OperatorGroups lists stay empty. Caller-supplied UserSelectedColumnContainer
 * settings map CSV column indices onto user fields. Language, role and time zone do not come from
 * the row; the same setting value applies to every row. A missing file yields an empty result
 * rather than an error.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Requestor.Application.Core.UploadHelper;
using LumenWorks.Framework.IO.Csv;
using System.Data.SqlTypes;
using System.IO;
using Requestor.Application.Core.Import;

using Requestor.IoC;
using Requestor.Domain.Repository;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Roles;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Application.Core.Users
{
    public class UserImportFromCsv : BaseFileAttachment
    {

        /// <summary>
        /// Points both the upload folder and the temporary upload folder at the same App_Data path.
        /// </summary>
        public UserImportFromCsv()
        {
            ATTACHMENT_AJAX_FOLDER_WEB = "~/App_Data/UserImports";
            ATTACHMENT_AJAX_TEMP_FOLDER_WEB = "~/App_Data/UserImports";
        }

        /// <summary>
        /// One mapping per user field. SelectedHeaderId is a single zero-based column index, and
        /// SelectedHeaderIds lists several columns for Email and Phone. Id is the custom field key
        /// used by Custom, and Role, Language and TimeZone hold fixed values used instead of a
        /// column.
        /// </summary>
        public class UserSelectedColumnContainer
        {
            public Domain.Enumerations.CustomFieldTypeEnum? CustomFieldType { get; set; }
            public Domain.Model.Enumerations.UserFieldTypeEnum FieldType { get; set; }
            public int? SelectedHeaderId { get; set; }

            //custom field
            public int Id { get; set; }
            public List<int> SelectedHeaderIds { get; set; }
            public TimeZoneInfo TimeZone { get; set; }
            public int? Role { get; set; }
            public int? Language { get; set; }
        }

        /// <summary>
        /// A separator of '\0' (the import's box left empty) reads CsvHelper's default delimiter, as GetHeader does.
        /// </summary>
        public ImportXml GetData(string identifierForAsyncAttachments, bool haveHeader,
            int? passwordId,
            AutheticationTypeEnum passwordType,
            char separator,
            List<UserSelectedColumnContainer> settings, int? customer)
        {

            var _customerRepository = IoCWorker.Resolve<ICustomerRepository>();
            var _internalGroupRepository = IoCWorker.Resolve<IInternalGroupRepository>();
            var _operatorGroupRepository = IoCWorker.Resolve<IOperatorGroupRepository>();

            // All four lists are created up front, so callers get empty lists rather than nulls
            // even when no file or no rows exist.
            ImportXml data = new ImportXml();
            data.Users = new List<ImportUser>();
            data.Customers = new List<ImportCustomer>();
            data.InternalGroups = new List<ImportInternalGroup>();
            data.OperatorGroups = new List<ImportOperatorGroup>();

            // When the file is absent the empty ImportXml is returned without reading anything.
            if (File.Exists(Path.Combine(ATTACHMENT_AJAX_FOLDER_DISK, identifierForAsyncAttachments)))
            {
                using (CsvReader csvTable = new CsvReader(new StreamReader(Path.Combine(ATTACHMENT_AJAX_FOLDER_DISK,
                    identifierForAsyncAttachments)), haveHeader, separator == '\0' ? new CsvHelper.Configuration.Configuration().Delimiter[0] : separator))
                {
                    // With haveHeader true the reader consumes the first line as headers, so
                    // records start at the first data line; column indices refer to field
                    // positions in either case.
                    while (csvTable.ReadNextRecord())
                    {
                        var user = new ImportUser();
                        // Auto makes a fresh password for each row; SameForAll reads the column at
                        // passwordId, which must have a value or .Value throws; any other type
                        // leaves Password unset.
                        if (passwordType == AutheticationTypeEnum.Auto)
                        {
                            user.Password = MembershipR.GeneratePassword();
                        }
                        else if (passwordType == AutheticationTypeEnum.SameForAll)
                        {
                            user.Password = csvTable[passwordId.Value];
                        }

                        // customer is a column index, and the user's customer name is taken from
                        // that column of each row.
                        if (customer != null)
                        {
                            user.CustomerName = csvTable[customer.Value];
                        }

                        // Settings are applied in list order, so a later mapping overwrites an
                        // earlier one; a UserName mapping placed after Email replaces the user
                        // name that Email may have set.
                        foreach (var s in settings)
                        {
                            switch (s.FieldType)
                            {
                                case UserFieldTypeEnum.AdditionalInformation:
                                    if (s.SelectedHeaderId != null)
                                        user.AdditionalInformation = csvTable[s.SelectedHeaderId.Value];
                                    break;
                                case UserFieldTypeEnum.DisplayName:
                                    if (s.SelectedHeaderId != null)
                                        user.DisplayName = csvTable[s.SelectedHeaderId.Value];
                                    break;
                                case UserFieldTypeEnum.Email:
                                    if (s.SelectedHeaderIds != null && s.SelectedHeaderIds.Any())
                                    {
                                        bool FirstEmail = true;
                                        foreach (var headerId in s.SelectedHeaderIds)
                                        {
                                            foreach (var email in csvTable[headerId].Split(' '))
                                            {
                                                if (s.FieldType == UserFieldTypeEnum.Email &&
                                                RequestorConfig.loadedConfig.AuthentificationModules.Sql.LogOnType == RequestorConfig.AuthentificationModulesConfig.SqlLoginTypeEnum.Email &&
                                                FirstEmail)
                                                {
                                                    user.UserName = email;
                                                    FirstEmail = false;
                                                }
                                                user.Emails.Add(email);
                                            }
                                        }
                                    }
                                    break;
                                case UserFieldTypeEnum.FirstName:
                                    if (s.SelectedHeaderId != null)
                                        user.FirstName = csvTable[s.SelectedHeaderId.Value];
                                    break;
                                case UserFieldTypeEnum.Language:
                                    // Uses the chosen language, or the configured default when
                                    // none is chosen, and stores the enum name as text.
                                    user.Language = (s.Language.HasValue ? (LanguageEnum)s.Language.Value : RequestorConfig.loadedConfig.DefaultLanguage).ToString();
                                    break;
                                case UserFieldTypeEnum.LastName:
                                    if (s.SelectedHeaderId != null)
                                        user.LastName = csvTable[s.SelectedHeaderId.Value];
                                    break;
                                case UserFieldTypeEnum.NoteBesideName:
                                    if (s.SelectedHeaderId != null)
                                        user.NoteBesideName = csvTable[s.SelectedHeaderId.Value];
                                    break;
                                case UserFieldTypeEnum.Phone:
                                    if (s.SelectedHeaderIds != null && s.SelectedHeaderIds.Any())
                                    {
                                        // Replaces Phones with one entry per selected column, in
                                        // order, keeping empty cells as empty strings.
                                        user.Phones = new List<string>();
                                        foreach (var headerId in s.SelectedHeaderIds)
                                        {
                                            user.Phones.Add(csvTable[headerId]);
                                        }
                                    }
                                    break;
                                case UserFieldTypeEnum.Role:
                                    // At most one flag ends up true; a null Role or any other role
                                    // value leaves all three false.
                                    user.RoleEndUser = s.Role == (int)RolesEnum.EndUser;
                                    user.RoleSmartUser = s.Role == (int)RolesEnum.SmartUser;
                                    user.RoleOperator = s.Role == (int)RolesEnum.Operator;
                                    break;

                                case UserFieldTypeEnum.TimeZone:
                                    // Applies the chosen time zone to every row; TimeZone must be
                                    // set for this field or reading Id throws.
                                    user.TimeZoneId = s.TimeZone.Id;
                                    break;
                                case UserFieldTypeEnum.UserName:
                                    if (s.SelectedHeaderId != null)
                                        user.UserName = csvTable[s.SelectedHeaderId.Value];
                                    break;
                                case UserFieldTypeEnum.Custom:
                                    if (s.SelectedHeaderId != null)
                                        user.Fields.Add(s.Id, csvTable[s.SelectedHeaderId.Value]);
                                    break;
                            }
                        }

                        // Each record is added as read, with no checks for duplicates or empty
                        // user names.
                        data.Users.Add(user);
                    }
                }
            }
            return data;
        }
    }
}
