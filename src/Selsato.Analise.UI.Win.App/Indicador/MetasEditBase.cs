/*
 * Fixes ChildView's type arguments to IndicadorController and Indicador for MetasEdit to inherit.
 */
using Selsato.Analise.Controller;
using Galrovik.UI.MVC.DVX;

namespace Selsato.Analise.Views.Indicador
{

    public class MetasEditBase : ChildView<IndicadorController, Selsato.Analise.Indicador>
    {
        public MetasEditBase(): base()
        {
        }
    }

}
