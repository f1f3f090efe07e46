/*
 * Joins the read and write repository contracts under one interface.
 */
namespace Galrovik.Data
{
    public interface IRepository<TUID, TDomain> : IRepositoryPull<TUID, TDomain>, IRepositoryPush<TUID, TDomain> where TDomain : class
    {
    }
}
