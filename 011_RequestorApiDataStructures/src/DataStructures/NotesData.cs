/*
 * Describes a note with color, text, privacy flag, author provider key and UTC creation time;
 * EditedUtc is nullable and holds no value until assigned.
 */
using System;

namespace RequestorApiDataStructures.DataStructures
{
	public class NotesData
	{
		public int Id { get; set; }
		public string Color { get; set; }
		public string Text { get; set; }
		public bool IsPrivate { get; set; }
		public DateTime? EditedUtc { get; set; }
		public DateTime CreatedUtc { get; set; }
		public string UserProviderKey { get; set; }
	}
}
