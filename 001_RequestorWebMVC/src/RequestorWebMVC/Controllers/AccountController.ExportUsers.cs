/*
 * Builds the users' CSV export in two steps. The GET offers every user field, ordered by its
 * Index, and every UserExportSystemFieldEnum value as choices; the POST turns the ticked ones into
 * columns. The POST then reads the users of the SQL account storage and writes a header line,
 * followed by one line per user. UserFieldValue fills the user-field columns and inline code fills
 * the system-field columns, and CsvLine quotes each value. The lines are written into memory and
 * sent back as Export-Users.csv.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Core.Localization;
using Requestor.Application.Core.Users;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Models.Administration;
using RequestorWebMVC.Models.Attributes;

namespace RequestorWebMVC.Controllers
{
    /// <summary>
    /// The users' CSV export that the users' page links to (010's ExportUsers): the database's users
    /// with the ticked user fields and memberships, one line a user, as the customers' export writes
    /// them (';' between values).
    /// </summary>
    public partial class AccountController
    {
        [ExtendedAuthorize(Roles = "Administrator")]
        public ActionResult ExportUsers()
        {
            // The Id and the field types offered here are what the POST uses to pick each value's
            // source and to find a custom field's data.
            return View(new ExportUserModel()
            {
                Fields = _userFieldService.GetAllAsQueryable().OrderBy(or => or.Index).Select(sl => new ExportUserFieldModel
                {
                    Id = sl.Id,
                    Title = sl.CustomFieldTitle,
                    FieldType = sl.FieldType,
                    CustomFieldType = sl.CustomFieldType
                }).ToList(),
                SystemFields = Enum.GetValues(typeof(UserExportSystemFieldEnum)).Cast<UserExportSystemFieldEnum>().Select(f => new ExportUserSystemFieldModel { Field = f }).ToList()
            });
        }

        [ExtendedAuthorize(Roles = "Administrator")]
        [HttpPost]
        public ActionResult ExportUsers(ExportUserModel model)
        {
            // Lists that were not posted arrive as null and count as nothing ticked.
            var fields = (model.Fields ?? new List<ExportUserFieldModel>()).Where(w => w.Selected).ToList();
            var systemFields = (model.SystemFields ?? new List<ExportUserSystemFieldModel>()).Where(w => w.Selected).Select(s => s.Field).ToList();

            // At least one column is needed, and the Id column counts as one; with none, the form
            // comes back with the error.
            if (!model.Id && !fields.Any() && !systemFields.Any())
            {
                ModelState.AddModelError("", ControllerResources.AccountController.YouMustSelectOneColumn);

                return View(model);
            }

            var users = MembershipR.GetAllCachedUsers(UserAccountStorageEnum.SQL).ToList();
            var tags = _tagService.AllTagsQueryable(TagTypeEnum.UserAndCompany).ToDictionary(t => t.Id, t => t.Name);
            // Operator groups are read only when their column is ticked; otherwise the list stays
            // null, and the loop below only reads it for that column.
            var operatorGroups = systemFields.Contains(UserExportSystemFieldEnum.OperatorGroup)
                ? _operatorGroupService.GetAllAsQueryable().Select(g => new { g.Name, Users = g.Users.Select(u => u.UserProviderKey) }).ToList()
                : null;

            var lines = new List<string>();
            var header = new List<string>();
            if (model.Id) header.Add(ModelResources.CustomerModels.ExportId);
            // A custom field's column is named by its title, and a built-in field's column by its
            // enum name, e.g. Email.
            header.AddRange(fields.Select(f => f.FieldType == UserFieldTypeEnum.Custom ? f.Title : f.FieldType.ToString()));
            header.AddRange(systemFields.Select(f => f.ToString()));
            lines.Add(CsvLine(header));

            foreach (var user in users)
            {
                var values = new List<string>();
                if (model.Id) values.Add(user.UserProviderKey);
                foreach (var field in fields)
                {
                    values.Add(UserFieldValue(user, field, tags));
                }
                foreach (var systemField in systemFields)
                {
                    // The operator group column joins, with ", ", the names of every group holding
                    // the user; any other system field writes the user's customer name.
                    values.Add(systemField == UserExportSystemFieldEnum.OperatorGroup
                        ? string.Join(", ", operatorGroups.Where(g => g.Users.Contains(user.UserProviderKey)).Select(g => g.Name))
                        : user.CustomerName);
                }
                lines.Add(CsvLine(values));
            }

            // The StreamWriter is closed before ToArray so that its buffer reaches the stream.
            // ToArray still works on a closed MemoryStream, and Encoding.UTF8 starts the file with
            // a byte order mark.
            using (var mStream = new MemoryStream())
            {
                using (var sWriter = new StreamWriter(mStream, System.Text.Encoding.UTF8))
                {
                    lines.ForEach(sWriter.WriteLine);
                }

                return File(mStream.ToArray(), "text/csv", "Export-Users.csv");
            }
        }

        /// <summary>
        /// Maps a built-in field type to the matching value of the cached user; missing data gives
        /// null, which CsvLine writes as an empty value.
        /// </summary>
        private string UserFieldValue(MembershipUserR user, ExportUserFieldModel field, Dictionary<int, string> tags)
        {
            switch (field.FieldType)
            {
                case UserFieldTypeEnum.UserName: return user.UserName;
                case UserFieldTypeEnum.FirstName: return user.FirstName;
                case UserFieldTypeEnum.LastName: return user.LastName;
                case UserFieldTypeEnum.DisplayName: return user.DisplayName;
                case UserFieldTypeEnum.NoteBesideName: return user.NoteBesideName;
                case UserFieldTypeEnum.Email: return user.Email;
                case UserFieldTypeEnum.Phone: return user.Phones != null ? string.Join(", ", user.Phones) : null;
                case UserFieldTypeEnum.Language: return user.Language.ToString();
                case UserFieldTypeEnum.TimeZone: return user.TimeZone?.Id;
                case UserFieldTypeEnum.Role: return user.HighestRole.HasValue ? Languages.GetText(user.HighestRole.Value) : null;
                // Tag ids with no entry in the tags map are skipped, so a user tagged 3 and 9,
                // where only tag 3 exists, gets just the name of tag 3.
                case UserFieldTypeEnum.Tags: return user.Tags != null ? string.Join(", ", user.Tags.Where(tags.ContainsKey).Select(t => tags[t])) : null;
                // Additional information costs a separate service call for each exported user.
                case UserFieldTypeEnum.AdditionalInformation: return _userDetailService.Get(user.UserProviderKey)?.AdditionalInformation;
                case UserFieldTypeEnum.CreationDate: return user.User?.CreateDateUtc?.ToString();
                case UserFieldTypeEnum.LastLoginDate: return user.User?.LastLoginDateUtc?.ToString();
                case UserFieldTypeEnum.Custom:
                    // A custom field's value is the first one set, in the order text, number,
                    // decimal, date, check box, list item id; a user with no data for the field
                    // gets null.
                    var data = user.User?.UserFieldData?.FirstOrDefault(d => d.UserFieldId == field.Id);
                    return data == null ? null : (data.TextBoxValue ?? data.LongValue?.ToString() ?? data.DoubleValue?.ToString() ?? data.DateValue?.ToString() ?? data.CheckBoxValue?.ToString() ?? data.UserFieldItemId?.ToString());
                default: return null;
            }
        }

        /// <summary>
        /// Joins values with ';'. Any value holding ';', a quote or a line break is quoted, with
        /// its quotes doubled: a, b;c and say "hi" give a;"b;c";"say ""hi""". Null becomes an empty
        /// value.
        /// </summary>
        private static string CsvLine(IEnumerable<string> values)
        {
            return string.Join(";", values.Select(value =>
            {
                value = value ?? "";
                return value.IndexOfAny(new[] { ';', '"', '\r', '\n' }) >= 0 ? "\"" + value.Replace("\"", "\"\"") + "\"" : value;
            }));
        }
    }
}
