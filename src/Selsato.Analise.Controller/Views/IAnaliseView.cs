using Galrovik.UI.MVC;

namespace Selsato.Analise.Views
{
    /// <summary>
    /// An analysis screen: the main window refreshes it when the farm or its sectors change.
    /// </summary>
    public interface IAnaliseView : IView
    {
        void RefreshData();
    }
}
