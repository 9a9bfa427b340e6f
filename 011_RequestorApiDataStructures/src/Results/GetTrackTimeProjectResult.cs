/*
 * A plain data holder for one time tracking project, with public settable auto-properties and no
 * logic.
 */
namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// GetTrackTimeProject result: one time tracking project.
    /// </summary>
    public class GetTrackTimeProjectResult
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public string Color { get; set; }
        public bool IsArchived { get; set; }
    }
}
