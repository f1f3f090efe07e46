/*
 * Attribute giving a property a display width and a text alignment.
 * DataAnnotationHelper.GetDisplayInfo copies DisplaySize into Width. It uses Align unless Align is
 * TextAlign.NoSet.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Galrovik.DataAnnotations
{
    public class AppearanceAttribute : Attribute
    {
        public int DisplaySize { get; set; }

        

        #region Align
        public TextAlign Align { get; set; }
        #endregion Align


        public AppearanceAttribute()
            : base()
        {
            DisplaySize = 0;
            // NoSet is the "not chosen" value, which makes GetDisplayInfo fall back to the
            // per-type alignment table.
            Align = TextAlign.NoSet;
        }

        public AppearanceAttribute(int displaySize, TextAlign align) : this()
        {
            DisplaySize = displaySize;
            Align = align;
        }

        /// <summary>
        /// Leaves Align at NoSet through this(), so the alignment still comes from the property
        /// type.
        /// </summary>
        public AppearanceAttribute(int displaySize):
            this()
        {

            DisplaySize = displaySize;
        }
    }
}
