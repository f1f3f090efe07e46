namespace Galrovik.Service
{
    /// <summary>
    /// A data service: reads (IServicePull) and writes (IServicePush) one kind of domain object.
    /// </summary>
    public interface IDataService<TUID, TDomain> : IServicePull<TUID, TDomain>, IServicePush<TUID, TDomain> where TDomain : class
    {
    }
}
