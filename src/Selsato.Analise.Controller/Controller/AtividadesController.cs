/*
 * A view-only controller: each method opens the view named in its matching field and passes the
 * given model, and Show passes no model. Only ShowResultado returns the opened view, so its caller
 * can keep working with it.
 */
using Galrovik.UI.MVC;
namespace Selsato.Analise.Controller
{
    public class AtividadesController : Galrovik.UI.MVC.Controller
    {
        public string ShowViewName;
        public string DetalheAtividadeViewName;
        public string ShowResultadoViewName;

        public void Show()
        {
            base.Show(ShowViewName);
        }

        public void ShowDetalhe(object model)
        {
            base.Show(DetalheAtividadeViewName,model);
        }

        public IView ShowResultado(SourceResult sourceResult)
        {
            return base.Show(ShowResultadoViewName, sourceResult);
        }
    }
}
