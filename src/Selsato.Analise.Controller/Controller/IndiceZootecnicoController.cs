/*
 * Opens one view, named by ShowViewName as set before Show runs.
 */
using Galrovik.UI.MVC;
namespace Selsato.Analise.Controller
{
    public class IndiceZootecnicoController : Galrovik.UI.MVC.Controller
    {
        public string ShowViewName;

        public void Show()
        {
            base.Show(ShowViewName);
        }

    }
}
