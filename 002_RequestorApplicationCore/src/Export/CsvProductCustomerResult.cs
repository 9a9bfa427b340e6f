/*
 * An MVC file result that sends a list of product items to the browser as a CSV download. The
 * product fields passed in act as the column definitions: WriteHeaderLine writes one title per
 * field, and WriteDataLines walks the same fields in the same order for each item, so headers and
 * cells stay aligned. Every cell goes through WriteValue, which quotes and escapes it. The whole
 * file is built in a memory stream first and then copied to the response output stream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Xml.Serialization;
using Requestor.Application.Core.Localization;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Application.Interfaces;

namespace Requestor.Application.Core.Export
{

	public class CsvProductCustomerResult : FileResult
	{

		#region Fields

		private readonly char _separator;
		private List<ProductItemWithData> _productItems;
		private List<ProductField> _productFields;

		#endregion

		#region Constructors

		/// <summary>
		/// The separator defaults to a semicolon, and setting FileDownloadName makes the base
		/// FileResult send the content as an attachment under that name.
		/// </summary>
		public CsvProductCustomerResult(
			List<ProductItemWithData> productItems,
			List<ProductField> productFields,
			string fileDownloadName,
			char separator = ';') : base("text/csv")
		{
			_productItems = productItems;
			_productFields = productFields;
			FileDownloadName = fileDownloadName;
			_separator = separator;
		}

		#endregion

		#region Methods

		protected override void WriteFile(HttpResponseBase response)
		{

			Stream outputStream = response.OutputStream;

			using (var memoryStream = new MemoryStream())
			{
				WriteFilter(memoryStream);

				// GetBuffer returns the stream's whole internal array, which can be longer than
				// the data written, so the copy is bounded by Length.
				outputStream.Write(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);

			}

		}

		private void WriteFilter(Stream stream)
		{

			// The writer is not disposed, which leaves the memory stream open for the copy;
			// Encoding.UTF8 makes it write a byte order mark before the header.
			var streamWriter = new StreamWriter(stream, System.Text.Encoding.UTF8);

			WriteHeaderLine(streamWriter);

			streamWriter.WriteLine();

			WriteDataLines(streamWriter);

			// Without this flush, buffered characters would not yet be in the memory stream and
			// WriteFile would copy a truncated file.
			streamWriter.Flush();

		}

		/// <summary>
		/// Escribir lineas de datos
		/// </summary>
		private void WriteDataLines(StreamWriter streamWriter)
		{

			foreach (var productItem in _productItems)
			{

				foreach (var header in _productFields)
				{
					// A custom column is filled from the item's data entry with the same field id;
					// if there is none, nothing is written and only the separator follows, leaving
					// an empty unquoted cell.
					if (header.FieldType == Domain.Model.Enumerations.ProductFieldTypeEnum.Custom)
					{
						var productData =
							productItem.ProductFieldData.FirstOrDefault(f => f.ProductFieldId == header.Id);

						if (productData != null)
						{
							switch (productData.ProductField.CustomFieldType)
							{
								case Domain.Enumerations.CustomFieldTypeEnum.CheckBox:
									// A set checkbox becomes the localized yes or no text; an
									// unset one becomes an empty quoted cell.
									WriteValue(streamWriter, productData.CheckBoxValue.HasValue ? (productData.CheckBoxValue.Value ? LocalizationRes.yes : LocalizationRes.no) : string.Empty);
									break;
								case Domain.Enumerations.CustomFieldTypeEnum.Textbox:
								case Domain.Enumerations.CustomFieldTypeEnum.MultiLine:
									WriteValue(streamWriter, productData.TextBoxValue);
									break;
								case Domain.Enumerations.CustomFieldTypeEnum.Decimal:
									// Numbers are turned into strings before WriteValue, so they
									// are quoted like text and formatted with the current culture.
									WriteValue(streamWriter, productData.DoubleValue.ToString());
									break;
								case Domain.Enumerations.CustomFieldTypeEnum.Numeric:
									WriteValue(streamWriter, productData.LongValue.ToString());
									break;
								case Domain.Enumerations.CustomFieldTypeEnum.Date:
									WriteValue(streamWriter, productData.DateValue.HasValue ? productData.DateValue.Value.ToShortDateString() : string.Empty);
									break;
								case Domain.Enumerations.CustomFieldTypeEnum.DropDown:
									// The drop-down cell shows the title of the chosen item when
									// an item id is set, otherwise an empty quoted cell.
									if (productData.ProductFieldItemId.HasValue)
										WriteValue(streamWriter, productData.ProductFieldItem.Title);
									else
										WriteValue(streamWriter, string.Empty);
									break;
								default:
									// A custom field type without a case here is written as the
									// literal text UNDEFINED.
									WriteValue(streamWriter, "UNDEFINED");
									break;
							}
						}
					}
					else if (header.FieldType == Domain.Model.Enumerations.ProductFieldTypeEnum.Description)
					{
						WriteValue(streamWriter, productItem.ProductItem.Description);
					}
					else if (header.FieldType == Domain.Model.Enumerations.ProductFieldTypeEnum.UserOrCompany)
					{
						WriteValue(streamWriter, productItem.ProductItem.Customer?.Name);
					}

					// A separator follows every cell, including the last one, so with two columns
					// a row reads "a";"b"; with a trailing separator.
					streamWriter.Write(_separator);
				}

				streamWriter.WriteLine();
			}
		}

		/// <summary>
		/// Escribi lineas de cabecera
		/// </summary>
		private void WriteHeaderLine(StreamWriter streamWriter)
		{
			foreach (var productField in _productFields)
			{
				if (productField.FieldType == Domain.Model.Enumerations.ProductFieldTypeEnum.Custom)
				{
					// Titles are written in the same order as the cells WriteDataLines produces,
					// so header and data columns line up.
					WriteValue(streamWriter, productField.CustomFieldTitle);
				}
				else if (productField.FieldType == Domain.Model.Enumerations.ProductFieldTypeEnum.Description)
				{
					WriteValue(streamWriter, LocalizationRes.Description);
				}
				else if (productField.FieldType == Domain.Model.Enumerations.ProductFieldTypeEnum.UserOrCompany)
				{
					WriteValue(streamWriter, LocalizationRes.Customer);
				}

				streamWriter.Write(_separator);
			}
		}


		private void WriteValue(StreamWriter writer, Object value)
		{
			// Boxed numeric types are written bare; anything else, including null, is wrapped in
			// double quotes with inner quotes doubled, so He said "hi" becomes "He said ""hi"""
			// and null becomes "".
			var isNumeric = (value is Byte || value is Int16 || value is Int32 || value is Int64 || value is SByte ||
							 value is UInt16 || value is UInt32 || value is UInt64 || value is Decimal || value is Double || value is Single);

			if (!isNumeric)
				writer.Write("\"");

			if (value != null)
				writer.Write(value.ToString().Replace("\"", "\"\""));

			if (!isNumeric)
				writer.Write("\"");
		}

		#endregion

	}

}
