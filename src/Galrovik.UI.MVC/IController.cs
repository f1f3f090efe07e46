/*
 * Contract for controller services: creating views by name, showing views with an optional style,
 * and asking the user through warnings, info, errors, confirmations and messages.
 */
using Galrovik.Feedback;
using System;

namespace Galrovik.UI.MVC
{
    public interface IController
    {
        IView CreateView(string viewName, object model);
        IView Show(string viewName, object model);
        IView Show(string viewName, object model, ViewStyle viewStyle);
        void Show(IView view, object model);
        void Show(IView view, object model, ViewStyle viewStyle);
        void Warning(string message, params string[] details);
        void Info(string message, params string[] details);
        void Error(string message, params string[] details);
        bool Confirmation(string message, params string[] details);
        void Message(UserMessage message);
        UserMessage PublishException(Exception ex);
    }
}
