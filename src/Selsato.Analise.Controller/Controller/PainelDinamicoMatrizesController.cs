/*
 * Drives the dynamic matrix panel. Show opens the main view and keeps it as an IShowView.
 * ShowDetalhe then starts that view's Detalhe part in place with the chosen Matriz, instead of
 * opening a separate detail view. Before Show has run, ShowDetalhe opens its own detail view
 * instead. GetMatrizes loads the matrices for the current Ambiente through the matrix source
 * service.
 */
using Galrovik.UI.MVC;
using Selsato.Analise.Views.PainelDinamicoMatrizes;
using System.Collections.Generic;


namespace Selsato.Analise.Controller
{
    public class PainelDinamicoMatrizesController : Galrovik.UI.MVC.Controller
    {
        #region Views

        private string ShowViewName = string.Empty;
        private string ShowDetalheViewName = string.Empty;
        private string DetalheMatrizViewName = string.Empty;

      
        private IShowView mainView;
        private IShowView MainView
        {
            get { return mainView; }
            set
            {
                mainView = value;
            }
        }

        #endregion

        #region Metodos publicos

        /// <summary>
        /// Monta View da tela principal
        /// </summary>
        public void Show()
        {
            // The cast throws if the view named by ShowViewName does not implement IShowView. The
            // stored view decides how later ShowDetalhe calls behave.
            MainView = (IShowView)base.Show(ShowViewName);
        }

        /// <summary>
        /// Monta view do detalhe de determinada matriz
        /// </summary>
        public void ShowDetalheMatriz(IEnumerable<Matriz> matrizes)
        {
            base.Show(DetalheMatrizViewName, matrizes);
        }

        public void ShowDetalhe(Matriz matriz)
        {
            if (MainView == null)
            {
                base.Show(ShowDetalheViewName, matriz);
            }
            else
            {
                MainView.Detalhe.Start(this, matriz);
            }
        }

        public void HideDetalhe()
        {
        }

        /// <summary>
        /// Matrizes da fazenda corrente, nos setores selecionados
        /// </summary>
        public IEnumerable<Matriz> GetMatrizes()
        {
            return Galrovik.ApplicationBroker.Current.CreateMatrizSourceService().FindMatrizes(AnaliseEnvironmentManager.Current.AmbienteCorrente);
        }
        #endregion
    }
}
