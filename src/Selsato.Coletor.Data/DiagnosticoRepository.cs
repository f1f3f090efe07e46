namespace Selsato.Coletor
{
    using System.Data.Entity;
    using Galrovik.Data;

    /// <summary>
    /// Declares the Diagnostico repository over DataContext with int keys, adding nothing.
    /// </summary>
    class DiagnosticoRepository : Repository<DataContext, int, Diagnostico>
    {
    }
}
