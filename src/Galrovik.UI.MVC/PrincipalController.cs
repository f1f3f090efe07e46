/*
 * Holds the process-wide principal controller and forwards display and dialog requests to its
 * principal view. ApplicationBroker creates the instance under a fixed key on the first read of
 * Current. Init must set PrincipalView before any forwarding method runs, or those calls reach a
 * null view.
 */
using Galrovik.Feedback;

namespace Galrovik.UI.MVC
{
    public class PrincipalController
    {
        /// <summary>
        /// Filled on the first read of Current and reused after that.
        /// </summary>
        private static PrincipalController SCurrent = null;

        public IPrincipalView PrincipalView { get; private set; }

        public static PrincipalController Current
        {
            get
            {
                if (SCurrent == null)
                {
                    SCurrent = (PrincipalController)ApplicationBroker.Current.Create("principal.controller");
                }

                return SCurrent;
            }
        }
        
        public void Init(IPrincipalView principalView)
        {
            PrincipalView = principalView;
        }

        /// <summary>
        /// Resolves the principal view by name through the broker instead of taking an instance.
        /// </summary>
        public void Init(string principalViewName)
        {
            PrincipalView = ApplicationBroker.Current.Create<IPrincipalView>(principalViewName);
        }

        public void Warning(string message, params string[] details)
        {
            PrincipalView.ShowWarning(message, details);
        }

        public void Info(string message, params string[] details)
        {
            PrincipalView.ShowInfo(message, details);
        }

        public void Error(string message, params string[] details)
        {
            PrincipalView.ShowError(message, details);
        }

        public void ShowMessage(UserMessage message)
        {
            PrincipalView.ShowMessage(message);
        }

        public bool Confirmation(string message, params string[] details)
        {
            return PrincipalView.ShowConfirmation(message, details);
        }

        public void ShowView(IView view, ViewStyle viewStyle)
        {
            PrincipalView.ShowView(view, viewStyle);
        }

        public void Run()
        {
            PrincipalView.Run();
        }
    }
}
