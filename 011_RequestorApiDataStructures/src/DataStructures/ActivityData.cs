/*
 * Carries an activity's numeric id, its display name and its activity type value.
 */
using Requestor.Domain.Model.Enumerations;

namespace RequestorApiDataStructures.DataStructures
{
	public class ActivityData
	{
		public int Id { get; set; }
		public string Name { get; set; }
		public ActivityTypeEnum Type { get; set; }
	}
}
