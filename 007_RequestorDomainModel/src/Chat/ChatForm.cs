/*
 * Form data tied to a chat profile key, with fixed contact fields plus a sequence of typed custom
 * fields.
 */
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;

namespace Requestor.Domain.Model.Chat
{
	public class ChatForm
	{
		public Guid ChatProfileKey { get; set; }

		public string Name { get; set; }

		public string Email { get; set; }

		public string Telephone { get; set; }

		public class ChatCustomFormField
		{
			public int Id { get; set; }
			public ChatProfileCustomFormFieldType Type { get; set; }
			/// <summary>
			/// Val is an untyped object, so readers must cast it.
			/// </summary>
			public Object Val { get; set; }
		}

		public IEnumerable<ChatCustomFormField> CustomFields { get; set; }
	}
}
