using Galrovik.UI.MVC;


namespace Selsato.Analise.Views.PainelDinamicoMatrizes
{
    /// <summary>
    /// Interface que representa a tela de show puro, apenas exibe o gráfico
    /// e delega a montagem do detalhe de determinada matriz para outra view
    /// </summary>
    public interface IShowView : IView
    {
        /// <summary>
        /// Embedded detail view, restarted with each chosen matrix.
        /// </summary>
        IDetalheView Detalhe { get;  }
    }
}
