using Galrovik.UI.MVC;

namespace Selsato.Analise.Views.PainelDinamicoMatrizes
{
    /// <summary>
    /// Detail of one matrix, embedded in the panel's main view and restarted with each chosen
    /// matrix.
    /// </summary>
    public interface IDetalheView : IView
    {
    }
}
