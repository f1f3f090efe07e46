/*
 * A GroupBox whose frame is painted in BorderColor, black by default, with the caption drawn over
 * a patch of BackColor. It paints the same way as GrupoBox and differs only in its default colour.
 * The frame is pushed down by half the caption height so the line meets the caption's middle, and
 * the caption sits 6px from the left.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Selsato.Coletor.Controller
{
    /// <summary>
    /// Inherit from the base GroupBox control
    /// </summary>
    public class myGroupBox : GroupBox
    {
        #region Fields (1) 

        Color borderColor;

        #endregion Fields 
        #region Constructors (1) 
        public myGroupBox()
            : base()
        {
            /* Initialise the border to black */
            this.borderColor = Color.Black;
        }

        #endregion Constructors 
        #region Properties (1) 
        /// <summary>
        /// Set the border with this property
        /// </summary>
        public Color BorderColor
        {
            set { this.borderColor = value; }
            get { return this.borderColor; }
        }

        #endregion Properties 
        #region Methods (1) 
        protected override void OnPaint(PaintEventArgs pe)
        {

            Size tSize = TextRenderer.MeasureText(this.Text, this.Font);
            
            Rectangle borderRect = this.ClientRectangle;
            // Half the caption height uses integer division, so a 15px caption moves the border
            // down 7px and shortens it by 7px.
            borderRect.Y = (borderRect.Y + (tSize.Height / 2));
            borderRect.Height = (borderRect.Height - (tSize.Height / 2));

            ControlPaint.DrawBorder(pe.Graphics, borderRect, borderColor, ButtonBorderStyle.Solid);

            Rectangle textRect = this.ClientRectangle;
            // The caption starts 6px in from the left edge of the control.
            textRect.X = (textRect.X + 6);
            // The patch is exactly the measured text size with no padding, so the frame line is
            // interrupted only where the caption text sits.
            textRect.Width = tSize.Width;
            textRect.Height = tSize.Height;
            using (var fundo = new SolidBrush(this.BackColor))
            using (var texto = new SolidBrush(this.ForeColor))
            {
                // The background fill must come before DrawString, or the patch would cover the
                // caption it is meant to clear the frame line from.
                pe.Graphics.FillRectangle(fundo, textRect);
                pe.Graphics.DrawString(this.Text, this.Font, texto, textRect);
            }
        }
        #endregion Methods 
    } 
}
