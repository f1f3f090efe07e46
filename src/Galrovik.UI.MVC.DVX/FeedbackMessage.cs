/*
 * Shows modal Windows Forms message boxes for errors, warnings, information, success and Yes/No
 * confirmations. A lazily created shared instance is reached through Current, and every public
 * method except ShowConfirmation hands its message kind, text and detail lines to the private
 * Show, which picks the caption and icon.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using Galrovik.Feedback;

namespace Galrovik.UI.MVC.DVX
{
    public class FeedbackMessage
    {

        private static FeedbackMessage SCurrent;
        public static FeedbackMessage Current
        {
            get
            {
                // Created on first access; the cast throws InvalidCastException if the principal
                // view is not a Control.
                if (SCurrent == null)
                    SCurrent = new FeedbackMessage((Control)PrincipalController.Current.PrincipalView);

                return SCurrent;
            }
        }

        public FeedbackMessage(Control ownerControl)
        {
            
        }

        private void Show(Kind kind, string message, string[] details)
        {
            string caption = null;
            MessageBoxIcon icon = MessageBoxIcon.None;

            // A Kind outside these four cases leaves the caption null and the icon None.
            switch (kind)
            {
                case Kind.Error:
                    caption = "Ops!";
                    icon = MessageBoxIcon.Error;
                    break;
                case Kind.Alert:
                    caption = "Atenção!";
                    icon = MessageBoxIcon.Warning;
                    break;
                case Kind.Info:
                    caption = "Informação";
                    icon = MessageBoxIcon.Information;
                    break;
                case Kind.Success:
                    caption = "Muito bem?";
                    icon = MessageBoxIcon.Information;
                    break;
            }

            // The detail lines follow after a space, a newline and a space, one per line, so
            // "Saved" with details {"a","b"} reads "Saved ", " a", "b". With no details the
            // separator still trails the message, and a null array makes string.Join throw.
            MessageBox.Show(message + " " + Environment.NewLine + " " + string.Join(Environment.NewLine, details),
                    caption,
                    MessageBoxButtons.OK,
                    icon);
        }


        public bool ShowConfirmation(string message, params string[] details)
        {
            // Returns true only when the user picks Yes; any other result counts as a refusal.
            // Detail lines, when given, follow the message as Show lays them out.
            if (details.Length > 0)
                message = message + " " + Environment.NewLine + " " + string.Join(Environment.NewLine, details);
            return MessageBox.Show(message, "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// Unlike its siblings, details is not params, so callers must pass an array.
        /// </summary>
        public void ShowError(string message, string[] details)
        {
            Show(Kind.Error, message, details);
        }

        public void ShowInfo(string message, params string[] details)
        {
            Show(Kind.Info, message, details);
        }

        public void ShowWarning(string message, params string[] details)
        {
            Show(Kind.Alert, message, details);
        }

        public void ShowMessage(UserMessage message, params string[] details)
        {
            // Each text of the UserMessage's Messages becomes a detail line.
            Show(message.Kind, message.Text, message.Messages.Select(m => m.Text).ToArray());
        }
    }
}
