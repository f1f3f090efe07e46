/*
 * Gives controllers view creation, view display and user dialogs, all through shared singletons.
 * Views come from ApplicationBroker by name, and views and messages are shown through
 * PrincipalController.Current on the principal view. Overloads without a ViewStyle use Normal.
 */
using Galrovik.Feedback;
using System;

namespace Galrovik.UI.MVC
{
    public class Controller : IController
    {
        public IView CreateView(string viewName, object model)
        {
            return ApplicationBroker.Current.Create<IView>(viewName);
        }

        public IView Show(string viewName, object model, ViewStyle viewStyle)
        {
            var view = CreateView(viewName, model);

            Show(view, model, viewStyle);

            return view;
        }

        /// <summary>
        /// Start runs before ShowView, so the view already has its controller and model when it is
        /// displayed.
        /// </summary>
        public void Show(IView view, object model, ViewStyle viewStyle)
        {
            view.Start(this, model);
            PrincipalController.Current.ShowView(view, viewStyle);
        }

        public IView Show(string viewName, object model = null)
        {
            return Show(viewName, model, ViewStyle.Normal);
        }

        public void Show(IView view, object model)
        {
            Show(view, model, ViewStyle.Normal);
        }

        public void Warning(string message, params string[] details)
        {
            PrincipalController.Current.Warning(message, details);
        }

        public void Info(string message, params string[] details)
        {
            PrincipalController.Current.Info(message, details);
        }

        public void Error(string message, params string[] details)
        {
            PrincipalController.Current.Error(message, details);
        }

        public bool Confirmation(string message, params string[] details)
        {
            return PrincipalController.Current.Confirmation(message, details);
        }

        public void Message(UserMessage message)
        {
            PrincipalController.Current.ShowMessage(message);
        }

        /// <summary>
        /// Publishes the exception, shows the resulting message to the user and returns it to the
        /// caller.
        /// </summary>
        public UserMessage PublishException(Exception ex)
        {
            var message = ExceptionManager.Publish(ex);
            Message(message);

            return message;
        }
    }
}
