/*
 * Draws a panel whose client area is filled with its BackColor at a chosen percentage of opacity.
 * The background is left unpainted and the window gets the transparent extended style, so whatever
 * lies behind the panel shows through the tint.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Selsato.Analise
{
    public class TransparentPanel : Panel
    {
        private const int WS_EX_TRANSPARENT = 0x20;
        private int opacity = 50;

        public TransparentPanel()
        {
        }

        [System.ComponentModel.DefaultValue(50)]
        public int Opacity
        {
            get { return this.opacity; }
            set
            {
                // Only 0 through 100 inclusive is accepted; any other value throws and the old
                // opacity stays.
                if (value < 0 || value > 100)
                {
                    throw new System.ArgumentException("value must be between 0 and 100");
                }
                this.opacity = value;
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // The OR keeps the base extended styles and adds the transparent bit.
                cp.ExStyle = cp.ExStyle | WS_EX_TRANSPARENT;
                return cp;
            }
        }

        /// <summary>
        /// The background is left unpainted, so what lies beneath shows through the tint.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Percent is scaled to an alpha byte with integer division; for example the default 50
            // gives 50 * 255 / 100 = 127, and 100 gives 255.
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(opacity * 255 / 100, this.BackColor)))
            {
                e.Graphics.FillRectangle(brush, this.ClientRectangle);
            }
            base.OnPaint(e);
        }
    }
}
