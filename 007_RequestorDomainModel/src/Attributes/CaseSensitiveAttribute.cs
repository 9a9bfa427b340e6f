/*
 * Property attribute, repeatable on one property, whose IsEnabled flag starts true unless set
 * otherwise.
 */
using System;

namespace Requestor.Domain.Model.Attributes
{
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
	public class CaseSensitiveAttribute : Attribute
	{
		public CaseSensitiveAttribute()
		{
			IsEnabled = true;
		}

		public bool IsEnabled
		{ get; set; }
	}
}
