namespace Selsato.Analise
{
    /// <summary>
    /// Conception rate source repository; it declares no members of its own.
    /// </summary>
    public interface ITaxaConcepcaoSourceRepository
    {
    }
}
