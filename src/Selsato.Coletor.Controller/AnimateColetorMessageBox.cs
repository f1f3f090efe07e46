/*
 * Pairs a form size with a ColetorMessageBox animation style in a small holder whose constructor
 * sets both public, writable fields.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Selsato.Coletor.Controller
{
    internal class AnimateColetorMessageBox
    {
        public Size FormSize;
        public ColetorMessageBox.AnimateStyle Style;

        public AnimateColetorMessageBox(Size formSize, 
			ColetorMessageBox.AnimateStyle style)
        {
            FormSize = formSize;
            Style = style;
        }
    }
}
