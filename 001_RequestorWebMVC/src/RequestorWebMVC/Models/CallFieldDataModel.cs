/*
 * Carries one custom field of a call form to and from a view: its display settings, one typed
 * value slot for each kind of field, and select-list items for list fields.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Models
{
	public class CallFieldDataModel
	{
		public CallFieldDataModel()
		{
		}

		/// <summary>
		/// UseDataBinding and ArrayIndex have private setters, so only this constructor sets them;
		/// the parameterless constructor leaves them at false and 0.
		/// </summary>
		public CallFieldDataModel(bool useDataBinding, int arrayIndex)
		{
			UseDataBinding = useDataBinding;
			ArrayIndex = arrayIndex;
		}

		public CustomFieldTypeEnum? CustomFieldType { get; set; }
		public string Description { get; set; }
		public string HintText { get; set; }
		public int Id { get; set; }
		public int Index { get; set; }
		public bool Required { get; set; }
		public bool Show { get; set; }
		public string Title { get; set; }

		// list properties //
		public bool PleaseSelect { get; set; }

		public int? SelectedItem { get; set; }

		// single values //
		public string StringValue { get; set; }

		public double? DoubleValue { get; set; }

		// list values //
		public List<string> StringValues { get; set; }

		/// <summary>
		/// BoolValue is not nullable, so a field that was never set reads as false.
		/// </summary>
		public bool BoolValue { get; set; }

		public long? LongValue { get; set; }

		public DateTime? DateValue { get; set; }

		// helpers //
		public List<SelectListItem> Items { get; set; }


		public bool UseDataBinding { get; private set; }
		public int ArrayIndex { get; private set; }
	}
}
