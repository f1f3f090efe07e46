/*
 * Write side of a repository: push domain objects with an operation, singly or as DataModel pairs,
 * delete by Filter, and save changes.
 */
namespace Galrovik.Data
{
	public interface IRepositoryPush<TUID, TDomain> : IRepositoryBase where TDomain : class
	{
		void SaveChanges();
		void Push(TDomain domain, DataOperation operation);
		void Push(params DataModel<TUID, TDomain>[] dataModels);
		void Delete(Filter<TDomain> filter);
	}
}
