/*
 * Contract for a view that can host another view inside itself.
 */
namespace Galrovik.UI.MVC
{
    public interface IContainerView
    {
        void AttachView(IView view);
    }
}
