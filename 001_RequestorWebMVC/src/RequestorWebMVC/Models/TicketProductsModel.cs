/*
 * Holds the product items tied to a ticket for one user and turns each product field's stored data
 * into display text. GetField picks the value slot that matches the field's type. GetFieldUrl
 * builds a link target for URL fields and uses IsAllowedLinkScheme to keep only absolute values
 * whose scheme is in a fixed list.
 */
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using System;
using System.Collections.Generic;

namespace RequestorWebMVC.Models {
    public class TicketProductsModel {
        public String UserProviderKey { get; set; }

        public List<TicketProductItemModel> ProductItems { get; set; }

        /// <summary>
        /// Returns empty text for a null field, null data or an unlisted type. Numbers, check boxes
        /// and dates are converted with the current culture, and dates use the short date pattern
        /// "d".
        /// </summary>
        public string GetField(TicketProductItemFieldWithDataModel field) {
            if (field == null || field.ProductFieldData == null)
                return "";

            switch (field.CustomFieldType) {
                case CustomFieldTypeEnum.Textbox:
                case CustomFieldTypeEnum.MultiLine:
                case CustomFieldTypeEnum.Url:
                    return field.ProductFieldData?.TextBoxValue;
                case CustomFieldTypeEnum.Numeric:
                    return field.ProductFieldData?.LongValue?.ToString() ?? "";
                case CustomFieldTypeEnum.Decimal:
                    return field.ProductFieldData?.DoubleValue?.ToString() ?? "";
                case CustomFieldTypeEnum.DropDown:
                    return field.ProductFieldData?.ProductFieldItem?.Title.ToString() ?? "";
                case CustomFieldTypeEnum.CheckBox:
                    return field.ProductFieldData?.CheckBoxValue?.ToString() ?? "";
                case CustomFieldTypeEnum.Date:
                    return field.ProductFieldData?.DateValue?.ToString("d") ?? "";
            }
            return "";
        }


        /// <summary>
        /// Values containing "://" are returned only when IsAllowedLinkScheme accepts them, and
        /// empty text otherwise. Values without it, such as a bare host name, get "//" prepended so
        /// they form a scheme-relative link. Non-URL field types give empty text.
        /// </summary>
        public string GetFieldUrl(TicketProductItemFieldWithDataModel field) {
            if (field == null || field.ProductFieldData == null)
                return "";

            switch (field.CustomFieldType) {             
                case CustomFieldTypeEnum.Url:
                    if(field.ProductFieldData?.TextBoxValue?.IndexOf("://") != -1)
                    return IsAllowedLinkScheme(field.ProductFieldData?.TextBoxValue) ? field.ProductFieldData?.TextBoxValue : "";
                    else 
                        return "//" + field.ProductFieldData?.TextBoxValue;
            }
            return "";
        }

        /// <summary>
        /// Trims the value, requires it to parse as an absolute URI, then checks its scheme against
        /// eight standard schemes by exact match on Uri.Scheme, which Uri reports in lower case.
        /// </summary>
        private static bool IsAllowedLinkScheme(string value) {
            if (value == null)
                return true;
            Uri uri;
            string[] schemes = { Uri.UriSchemeHttp, Uri.UriSchemeHttps, Uri.UriSchemeFtp, Uri.UriSchemeFile, Uri.UriSchemeMailto, Uri.UriSchemeNews, Uri.UriSchemeNntp, Uri.UriSchemeGopher };
            return Uri.TryCreate(value.Trim(), UriKind.Absolute, out uri)
                && Array.IndexOf(schemes, uri.Scheme) >= 0;
        }
    }
}
