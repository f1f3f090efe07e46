/*
 * Holds the display metadata that DataAnnotationHelper.GetDisplayInfo assembles for one property.
 * Every setter except Align's is internal, so code outside the assembly can change only the
 * alignment.
 */
using System;

namespace Galrovik.DataAnnotations
{
    public class DisplayInfo
    {
        public String Text { get; internal set; }
        public String ShortText { get; internal set; }
        public String Description { get; internal set; }
        public String Prompt { get; internal set; }
        public int? Width { get; internal set; }
        public Boolean IsKey { get; internal set; }
        public int? Order { get; internal set; }
        public Boolean Required { get; internal set; }
        public String RequiredMessage { get; internal set; }
        /// <summary>
        /// A property counts as visible only when Order has a value.
        /// </summary>
        public Boolean Visible
        {
            get
            {
                return Order.HasValue;
            }
        }

        #region Align
        private TextAlign FAlign;
        public TextAlign Align { get { return FAlign; } set { FAlign = value; } }
        #endregion Align

        #region Formatter
        public FormatterAttribute Formatter { get; internal set; }
        #endregion Formatter

        public DisplayInfo()
        {
            // Starts Left; GetDisplayInfo replaces it with an attribute or per-type value.
            Align = TextAlign.Left;
        }
    }
}
