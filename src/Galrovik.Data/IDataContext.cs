namespace Galrovik.Data
{
    /// <summary>
    /// Marks a data context (an EF DbContext) that repositories and services share.
    /// </summary>
    public interface IDataContext
    {
    }
}
