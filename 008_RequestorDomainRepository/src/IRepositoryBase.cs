namespace Requestor.Domain.Repository
{
    /// <summary>
    /// Common marker of every repository interface; the generic repositories and each
    /// I&lt;Entity&gt;Repository derive from it.
    /// </summary>
    public interface IRepositoryBase
    {
    }
}
