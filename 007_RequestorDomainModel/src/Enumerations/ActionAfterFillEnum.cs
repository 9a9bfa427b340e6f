/*
 * What follows a filled form; members start at 1, leaving the default 0 unnamed.
 */
namespace Requestor.Domain.Model.Enumerations
{
	public enum ActionAfterFillEnum
	{
		Redirect = 1,
		DisplayText = 2,
	}
}
