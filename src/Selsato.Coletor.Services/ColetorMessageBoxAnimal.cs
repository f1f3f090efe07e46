/*
 * Builds a modal category picker in code: an optional question icon, the text, and one button per
 * category. Each button sets the private categoria field when clicked and also carries
 * DialogResult.OK, which closes the form. Show reads that field after the dialog closes and before
 * the using block disposes the form.
 */
using System.Drawing;
using System.Windows.Forms;
using Selsato.Coletor;
using Selsato.Coletor.Enums;

namespace Selsato.Coletor
{
    /// <summary>
    /// Asks which kind of animal is being added, with one button per category of the set given;
    /// closing the box answers CategoriaAnimal.Nenhum. In this plain form the caption buttons set
    /// and the animation style are taken but change nothing.
    /// </summary>
    public class ColetorMessageBoxAnimal : Form
    {
        public enum Buttons { Categorias, MatrizNovilha, YesNo, YesNoAbortCancelRetry }

        public new enum Icon { Question }

        public enum AnimateStyle { FadeIn }

        private CategoriaAnimal categoria = CategoriaAnimal.Nenhum;

        private ColetorMessageBoxAnimal(Buttons buttons, string text, Icon icon)
        {
            Text = Mensagens.MSG0053;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            var pergunta = new FlowLayoutPanel { AutoSize = true };
            if (icon == Icon.Question)
                pergunta.Controls.Add(new PictureBox { Image = SystemIcons.Question.ToBitmap(), Size = new Size(32, 32) });
            pergunta.Controls.Add(new Label { Text = text, AutoSize = true, Margin = new Padding(3, 10, 3, 3) });

            var botoes = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
            // MatrizNovilha offers only Matriz and Novilha. Every other Buttons value, YesNo
            // included, offers all six categories.
            var categorias = buttons == Buttons.MatrizNovilha
                ? new[] { CategoriaAnimal.Matriz, CategoriaAnimal.Novilha }
                : new[] { CategoriaAnimal.Matriz, CategoriaAnimal.Novilha, CategoriaAnimal.Reprodutor, CategoriaAnimal.FemeaMamando, CategoriaAnimal.MachoMamando, CategoriaAnimal.MachoEmCrescimento };
            // A button's caption is nomes[(int)c], so each listed category's numeric value must
            // equal its position in this array.
            string[] nomes = { "Matriz", "Novilha", "Reprodutor", "Fêmea mamando", "Macho mamando", "Macho em crescimento" };
            foreach (var c in categorias)
            {
                var botao = new Button { Text = nomes[(int)c], AutoSize = true, DialogResult = DialogResult.OK };
                // The lambda captures c. Since C# 5 each foreach iteration has its own variable,
                // so each button sets its own category and not the last one in the loop.
                botao.Click += (s, e) => categoria = c;
                botoes.Controls.Add(botao);
            }

            var painel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(10) };
            painel.Controls.AddRange(new Control[] { pergunta, botoes });
            Controls.Add(painel);
        }

        public static CategoriaAnimal Show(Buttons buttons, string text, Buttons captionButtonsSet, Icon icon, AnimateStyle animateStyle)
        {
            using (var box = new ColetorMessageBoxAnimal(buttons, text, icon))
            {
                // The result of ShowDialog is ignored; only the field set by the clicked button
                // counts.
                box.ShowDialog();
                return box.categoria;
            }
        }
    }
}
