/*
 * Builds a modal dialog entirely in code: a row with the icon and the text, above a row of
 * buttons, all auto-sized inside one top-down panel with 10-pixel padding. Show creates the form,
 * shows it modally and disposes it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Selsato.Coletor.Controller
{
    /// <summary>
    /// The Coletor's message box: its text beside the icon given, with one button per answer of
    /// the set given; returns the answer pressed (Cancel when the box is closed). In this plain
    /// form the animation style is taken but changes nothing.
    /// </summary>
    public class ColetorMessageBox : Form
    {
        public enum Buttons { OK, OKCancel, YesNo, YesNoCancel }

        public new enum Icon { Info, Warning, Error, Question }

        public enum AnimateStyle { FadeIn }

        private ColetorMessageBox(string text, string title, Buttons buttons, Icon icon)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            // The Icon value is used as an index into this array, so the order must stay Info,
            // Warning, Error, Question to match the enum; for example Icon.Error (2) picks
            // SystemIcons.Error.
            var icones = new[] { SystemIcons.Information, SystemIcons.Warning, SystemIcons.Error, SystemIcons.Question };
            var mensagem = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
            mensagem.Controls.Add(new PictureBox { Image = icones[(int)icon].ToBitmap(), Size = new Size(32, 32) });
            mensagem.Controls.Add(new Label { Text = text, AutoSize = true, Margin = new Padding(3, 10, 3, 3) });

            // There is one answer array per Buttons value, in the order of that enum; for example
            // YesNoCancel (3) gives Yes, No and Cancel, so the dialog shows three buttons.
            var respostas = new[] { new[] { DialogResult.OK }, new[] { DialogResult.OK, DialogResult.Cancel }, new[] { DialogResult.Yes, DialogResult.No }, new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel } };
            var botoes = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
            foreach (var resposta in respostas[(int)buttons])
            {
                // Any answer that is not Yes, No or Cancel gets the caption OK.
                string nome = resposta == DialogResult.Yes ? "Sim" : resposta == DialogResult.No ? "Não" : resposta == DialogResult.Cancel ? "Cancelar" : "OK";
                // A button with a DialogResult closes the modal form when clicked, and ShowDialog
                // then returns that value.
                botoes.Controls.Add(new Button { Text = nome, AutoSize = true, DialogResult = resposta });
            }

            var painel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(10) };
            painel.Controls.AddRange(new Control[] { mensagem, botoes });
            Controls.Add(painel);
        }

        public static DialogResult Show(string text, string title, Buttons buttons, Icon icon, AnimateStyle animateStyle)
        {
            using (var box = new ColetorMessageBox(text, title, buttons, icon))
            {
                // ShowDialog returns before the using block disposes the form, so the result is
                // already read when disposal happens.
                return box.ShowDialog();
            }
        }
    }
}
