/*
 * Base for value-formatting attributes, whose Prefix and Suffix start as empty strings, plus a
 * formatter subtype that adds nothing.
 */
using System;

namespace Galrovik.DataAnnotations
{
    public class FormatterAttribute : Attribute
    {
        /// <summary>
        /// The shared instance DataAnnotationHelper returns for types with no formatter;
        /// NoneFormatterAttribute's internal constructor keeps other assemblies from creating more.
        /// </summary>
        private static NoneFormatterAttribute SNone = new NoneFormatterAttribute();
        public static NoneFormatterAttribute None { get { return SNone; } }

        #region Prefix
        public String Prefix { get; set; }
        #endregion Prefix
        #region Suffix
        public String Suffix { get; set; }
        #endregion Suffix

        public FormatterAttribute()
        {
            this.Prefix = "";
            this.Suffix = "";
        }
    }

    public class NoneFormatterAttribute : FormatterAttribute
    {
        internal NoneFormatterAttribute()
            : base()
        { }
    }
}
