namespace Requestor.Domain.Model.Enumerations;

/// <summary>
/// Represents track time records print schema group type
/// </summary>
public enum TrackTimeRecordsPrintSchemaGroupTypeEnum
{
    /// <summary>
    /// WithoutGroup
    /// </summary>
    WithoutGroup = 1,

    /// <summary>
    /// ByCompanies
    /// </summary>
    ByCompanies = 2,
}
