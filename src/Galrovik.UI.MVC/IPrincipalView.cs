/*
 * Contract for the main application view that PrincipalController forwards to. It hosts and closes
 * other views, runs the application, shows feedback and confirmation dialogs, and exposes the menu
 * view.
 */
using Galrovik.Feedback;

namespace Galrovik.UI.MVC
{
    public interface IPrincipalView
    {
        void ShowView(IView view, ViewStyle viewStyle);
        void CloseView(IView view);
        void Run();
        void ShowWarning(string message, params string[] details);
        void ShowInfo(string message, params string[] details);
        void ShowError(string message, params string[] details);
        void ShowMessage(UserMessage message);
        bool ShowConfirmation(string message, params string[] details);

        IMenuView MenuView { get; }
    }
}
