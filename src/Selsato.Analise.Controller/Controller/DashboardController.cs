/*
 * Opens the dashboard's views by the names held in its public fields. The result view is the only
 * one that is always opened as a dialog, and the only one returned to the caller. The two
 * ShowDetalhe overloads open the same detail view.
 */
using Galrovik.UI.MVC;
using System.Collections.Generic;

namespace Selsato.Analise.Controller
{
    public class DashboardController : Galrovik.UI.MVC.Controller
    {
        public string ShowViewName;
        public string DetalheMatrizViewName;
        public string DetalheAtividadeViewName;
        public string ShowResultadoViewName;

        public void Show()
        {
            base.Show(ShowViewName);
        }

        public void ShowDetalheMatriz(IEnumerable<Matriz> matrizes)
        {
            base.Show(DetalheMatrizViewName, matrizes);
        }

        public IView ShowResultado(SourceResult sourceResult)
        {
            return base.Show(ShowResultadoViewName, sourceResult, ViewStyle.Dialog);
        }

        public void ShowDetalhe(object model)
        {
            base.Show(DetalheAtividadeViewName, model);
        }

        /// <summary>
        /// The one-argument overload passes no style to base.Show; this one lets the caller pick
        /// one, for example a dialog.
        /// </summary>
        public void ShowDetalhe(object model, ViewStyle viewStyle)
        {
            base.Show(DetalheAtividadeViewName, model, viewStyle);
        }
    }
}
