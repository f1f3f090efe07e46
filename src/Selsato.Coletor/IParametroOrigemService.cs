using Galrovik.Service;

namespace Selsato.Coletor
{
    /// <summary>
    /// Contract for the parameter keys with their default values, with data access and sync.
    /// </summary>
    public interface IParametroOrigemService : IDataService<int, ParametroOrigem>, IServicePull<int, ParametroOrigem>, IServicePush<int, ParametroOrigem>
    {
    }
}
