/*
 * A GroupBox that paints its own frame in BorderColor, which defaults to a colour parsed from an
 * HTML hex value. It then draws the caption over a patch of BackColor so the frame line does not
 * show through the text.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Selsato.Coletor.Controller
{
    public class GrupoBox : GroupBox
    {
        private Color _borderColor = ColorTranslator.FromHtml("#DE9417");
     
        public Color BorderColor
        {
            get
            {
                return this._borderColor;
            }
            set
            {
                this._borderColor = value;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Size textSize = TextRenderer.MeasureText(this.Text, this.Font);

            Rectangle borderRectangle = this.ClientRectangle;
            // Moving the top of the border down by half the caption height makes the line run
            // through the caption's middle. With a 16px caption, the border starts at y=8 and is
            // 8px shorter.
            borderRectangle.Y = (borderRectangle.Y + (textSize.Height / 2));
            borderRectangle.Height = (borderRectangle.Height - (textSize.Height / 2));
           
            ControlPaint.DrawBorder(e.Graphics, borderRectangle, this._borderColor, ButtonBorderStyle.Solid);

            Rectangle textRectangle = this.ClientRectangle;
            textRectangle.X = (textRectangle.X + 6);
            textRectangle.Width = textSize.Width;
            textRectangle.Height = textSize.Height;
            // The patch is filled before the text is drawn, so the border line behind the caption
            // is erased and not overdrawn.
            using (var fundo = new SolidBrush(this.BackColor))
            using (var texto = new SolidBrush(this.ForeColor))
            {
                e.Graphics.FillRectangle(fundo, textRectangle);
                e.Graphics.DrawString(this.Text, this.Font, texto, textRectangle);
            }
        }
    }
}
