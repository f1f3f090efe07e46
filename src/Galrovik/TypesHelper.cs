using System;
using System.Reflection.Emit;

namespace Galrovik
{
    /// <summary>
    /// Classe de utilitários para classes do Framework.
    /// </summary>
    public static class TypesHelper
    {
        #region TYPES UTILS

        /// <summary>
        /// Unassigned static fields, so each holds its type's default, which is null.
        /// </summary>
        public static string NullString;
        public static int? NullInt;
        public static decimal? NullDecimal;
        public static DateTime? NullDate;
        #endregion

    } 
}
