using Galrovik;
using Galrovik.UI.MVC;
namespace Selsato.Analise.Controller
{
    /// <summary>
    /// Dialogs to select, copy and reprocess environments. The view name fields must be set before
    /// use.
    /// </summary>
    public class AmbienteController : Galrovik.UI.MVC.Controller
    {
        public string SelecionaViewName;
        
    public string SelecionaFazendaViewName;
    public string CopiaAmbienteRemotoViewName;
    public string CopiaAmbienteLocalViewName;

        public Ambiente Seleciona()
        {
            var ambientes = AnaliseEnvironmentManager.Current.GetAmbientes();
            
            var corrente = AnaliseEnvironmentManager.Current.AmbienteCorrente;
            IView view = base.Show(SelecionaViewName, ambientes, ViewStyle.Dialog);

            // The selection is written back as the current environment; if the dialog returns no
            // Ambiente, the one current before it stays (obtaining farms in it resets the list).
            AnaliseEnvironmentManager.Current.AmbienteCorrente = view.Model as Ambiente ?? corrente;
            
            return view.Model as Ambiente;
        }

        public Ambiente[] CopiaAmbienteRemoto()
        {
            IView view = base.Show(CopiaAmbienteRemotoViewName, null, ViewStyle.Dialog);
            
            // The model is read as an array below, so the current environment changes only if the
            // view returns a single Ambiente.
            if (view.Model is Ambiente)
                AnaliseEnvironmentManager.Current.AmbienteCorrente = view.Model as Ambiente;

            Ambiente[] retorno = view.Model as Ambiente[];
            // A null array or an empty array skips the reset; the environment list is reloaded
            // only after at least one copy.
            if (retorno?.Length > 0)
                AnaliseEnvironmentManager.Current.ResetAmbientes();

            return retorno;
        }

        public Ambiente[] CopiaAmbienteLocal()
        {
            IView view = base.Show(CopiaAmbienteLocalViewName, null, ViewStyle.Dialog);

            if (view.Model is Ambiente)
                AnaliseEnvironmentManager.Current.AmbienteCorrente = view.Model as Ambiente;

            Ambiente[] retorno = view.Model as Ambiente[];
            if (retorno?.Length > 0)
                AnaliseEnvironmentManager.Current.ResetAmbientes();

            return retorno;
        }

        /// <summary>
        /// Unlike the copy methods, this one does not change the current environment or reset the
        /// list.
        /// </summary>
        public Ambiente[] ReprocessarFazenda()
        {
            IView view = base.Show(SelecionaFazendaViewName, null, ViewStyle.Dialog);

            return view.Model as Ambiente[];
        }



    }
}
