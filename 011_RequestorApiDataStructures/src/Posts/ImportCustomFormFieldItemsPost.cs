/*
 * Request to import text items into one custom form field; each CustomFormFieldItem carries only
 * its text.
 */
using System.Collections.Generic;

namespace RequestorApiDataStructures.Posts
{
	public class ImportCustomFormFieldItemsPost
	{
		public int CustomFormFieldId { get; set; }
		public List<CustomFormFieldItem> Items { get; set; }
	}
	public class CustomFormFieldItem
	{
		public string Text { get; set; }
	}
}
