/*
 * Shows user messages through the tray icon's balloon tips and asks yes/no questions with a modal
 * message box. One shared instance is created from MainForm's notify icon through InitSingleton
 * and reached through Current; until that call, Current is null. Each message kind picks both a
 * balloon title suffix and an icon.
 */
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

namespace Selsato.Painel
{
    public class Feedback
    {
        public enum Kind
        {
            Error, Info, Sucess, Warning
        }

        NotifyIcon _notifyIcon;
        static Feedback SCurrent;

        internal Feedback(NotifyIcon notifyIcon)
        {
            _notifyIcon = notifyIcon ?? throw new ArgumentNullException(nameof(notifyIcon));
        }

        private static string GetTitleByKind(Kind kind)
        {
            switch (kind)
            {
                case Kind.Error:
                    return "Ops!";
                case Kind.Info:
                    return "Ok!";
                case Kind.Warning:
                    return "Atenção!";
                case Kind.Sucess:
                    return "Muito bem!";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Info and Sucess share the info icon; they differ only in title.
        /// </summary>
        private static ToolTipIcon GetToolTipIconByKind(Kind kind)
        {
            switch (kind)
            {
                case Kind.Error:
                    return ToolTipIcon.Error;
                case Kind.Warning:
                    return ToolTipIcon.Warning;
                case Kind.Info:
                case Kind.Sucess:
                    return ToolTipIcon.Info;
                default:
                    return ToolTipIcon.None;
            }
        }

        /// <summary>
        /// The title joins the icon's text with the kind's title: Warning with icon text X gives
        /// "X: Atenção!". The 1000 ms timeout is passed straight to ShowBalloonTip.
        /// </summary>
        private void Show(Kind kind, string text)
        {
            string title = _notifyIcon.Text + ": " + GetTitleByKind(kind);
            _notifyIcon.ShowBalloonTip(1000, title, text, GetToolTipIconByKind(kind));
        }

        public void Error(string text)
        {
            Show(Kind.Error, text);
        }

        public void Success(string text)
        {
            Show(Kind.Sucess, text);
        }

        public void Info(string text)
        {
            Show(Kind.Info, text);
        }

        public void Warning(string text)
        {
            Show(Kind.Warning, text);
        }

        /// <summary>
        /// Blocks until the user answers; only Yes returns true.
        /// </summary>
        public bool Confirm(string text)
        {
            return MessageBox.Show(text, "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        public static Feedback Current
        {
            get => SCurrent;
        }

        /// <summary>
        /// Replaces any earlier instance; MainForm calls this in its constructor right after the
        /// notify icon is created.
        /// </summary>
        public static void InitSingleton(NotifyIcon notify)
        {
            SCurrent = new Feedback(notify);
        }
    }
}
