/*
 * Numbers five document sources, 1 to 5, ending with Link.
 */
namespace Requestor.Domain.Model.Enumerations
{
    public enum DocumentSourceEnum     
    {
        Requestor = 1,
        GoogleDrive = 2,
        OneDrive = 3,
        Dropbox = 4,
        Link = 5
    }
}
