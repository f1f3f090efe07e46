using System;

namespace Galrovik
{
    public static class ConvertHelper
    {
        /// <summary>
        /// Convert.ToInt16 turns null into 0. DBNull and empty strings are not handled here.
        /// </summary>
        public static short ToShort(object fieldValue)
        {
            return Convert.ToInt16(fieldValue);
        }

        public static TObject ObjectOrDefault<TObject>(TObject obj, TObject defaultObj) {

            if (obj == null)
            {
                return defaultObj;
            }

            return obj;
        }


        /// <summary>
        /// Retorna defaultValue caso o valor passado seja nulo ou vazio
        /// </summary>
        public static int ToInt(object value, int defaultValue)
        {
            // Whitespace such as " " is not treated as empty, so Convert throws FormatException.
            // Out-of-range values throw OverflowException.
            if (ConvertHelper.IsNull(value) || string.IsNullOrEmpty(value.ToString()))
                return defaultValue;

            return Convert.ToInt32(value);
        }

        public static int? ToInt(object fieldValue)
        {
            return ConvertHelper.ToInt(fieldValue, (int?)null);
        }

        /// <summary>
        /// Retorna defaultValue caso o valor passado seja nulo ou vazio
        /// </summary>
        public static int? ToInt(object value, int? defaultValue)
        {
            if (ConvertHelper.IsNull(value) || string.IsNullOrEmpty(value.ToString()))
                return defaultValue;

            return Convert.ToInt32(value);
        }


        /// <summary>
        /// Retorna defaultValue caso o valor passado seja nulo ou vazio
        /// </summary>
        public static long ToInt64(object value, long defaultValue)
        {
            if (ConvertHelper.IsNull(value) || string.IsNullOrEmpty(value.ToString()))
                return defaultValue;

            return Convert.ToInt64(value);
        }


        public static long? ToInt64(object fieldValue)
        {
            return ConvertHelper.ToInt64(fieldValue, (long?)null);
        }
        /// <summary>
        /// Retorna defaultValue caso o valor passado seja nulo ou vazio
        /// </summary>
        public static long? ToInt64(object value, long? defaultValue)
        {
            if (ConvertHelper.IsNull(value) || string.IsNullOrEmpty(value.ToString()))
                return defaultValue;

            return Convert.ToInt64(value);
        }

        /// <summary>
        /// Retorna nulo caso value seja nulo, a menos que o parâmetro defaultValue seja defindo
        /// </summary>
        public static double? ToDouble(object value, double? defaultValue)
        {
            if (ConvertHelper.IsNull(value) || string.IsNullOrEmpty(value.ToString()))
                return defaultValue;

            return Convert.ToDouble(value);
        }


        public static double? ToDouble(object fieldValue)
        {
            return ConvertHelper.ToDouble(fieldValue, null);
        }

        /// <summary>
        /// Retorna string.empty caso value seja nulo
        /// </summary>
        public static string ToString(object value)
        {
            if (ConvertHelper.IsNull(value))
                return string.Empty;

            return ConvertHelper.ToString(value, string.Empty);
        }

        /// <summary>
        /// Retorna defautValue caso value seja nulo
        /// </summary>
        public static string ToString(object value, string defaultValue)
        {
            if (ConvertHelper.IsNull(value) || string.IsNullOrEmpty(value.ToString()))
                return defaultValue;

            return Convert.ToString(value);
        }

        /// <summary>
        /// Retorna nulo caso value seja nulo
        /// </summary>
        public static decimal? ToDecimal(object value)
        {
            // Unlike ToInt, an empty string is not mapped to null, so Convert.ToDecimal("")
            // throws.
            if (ConvertHelper.IsNull(value))
                return null;

            return Convert.ToDecimal(value);
        }

        /// <summary>
        /// Retorna defaultValue caso value seja nulo
        /// </summary>
        public static decimal ToDecimal(object value, decimal defaultValue)
        {
            if (ConvertHelper.IsNull(value))
                return defaultValue;

            return Convert.ToDecimal(value);
        }

        public static DateTime? ToDateTime(object fieldValue)
        {
            return ConvertHelper.ToDateTime(fieldValue, (DateTime?)null);
        }
        /// <summary>
        /// Retorna defaultValue caso value seja nulo
        /// </summary>
        public static DateTime? ToDateTime(object value, DateTime? defaultValue)
        {
            // Strings are parsed with the current culture. An empty string throws.
            if (ConvertHelper.IsNull(value))
                return defaultValue;

            return Convert.ToDateTime(value);
        }


        /// <summary>
        /// Retorna defaultValue caso value seja nulo
        /// </summary>
        public static DateTime ToDateTime(object value, DateTime defaultValue)
        {
            if (ConvertHelper.IsNull(value))
                return defaultValue;

            return Convert.ToDateTime(value);
        }

        /// <summary>
        /// Retorna nullValue caso value seja nulo
        /// </summary>
        public static bool ToBoolean(object value, bool nullValue)
        {
            if(ConvertHelper.IsNull(value))
                return nullValue;

            // Accepts bool, numbers (non-zero means true) and "True"/"False" strings. Other text
            // throws.
            return Convert.ToBoolean(value);
        }

        /// <summary>
        /// Retorna null caso value seja nulo
        /// </summary>
        public static bool? ToBoolean(object value)
        {
            if (ConvertHelper.IsNull(value))
                return null;

            return Convert.ToBoolean(value);
        }

        /// <summary>
        /// Método que valida se o valor é nulo ou se é DBNull
        /// </summary>
        public static bool IsNull(object value)
        {
            // DBNull.Value counts as null, so database field values can be passed straight in.
            return Convert.IsDBNull(value) || value == null;
        }

        public static string EnumValueAsString(Enum value)
        {
            if (value != null && value.GetType().IsEnum)
            {
                // This reads the enum's underlying number as a character code. For example, a
                // member with value 65 gives "A", so members are expected to hold char codes.
                return Convert.ToString(Convert.ToChar(value));
            }

            else if (value == null)
            {
                return string.Empty;
            }

            // Unreachable for non-null input, since every Enum is an enum type.
            throw new Exception("Valor não é um enum");
        }

        public static string ValueAsString(this Enum value)
        {
            return ConvertHelper.EnumValueAsString(value);
        }

        public static object ToObject(object value, object defaultValue)
        {
            if (ConvertHelper.IsNull(value)) 
                return defaultValue;
            return value;
        }

        public static object ToObject(object value)  {
            return ConvertHelper.ToObject(value, null);
        }

        public static bool IsInteger(string value)
        {
            long val;
            // Current culture. Values beyond the long range give false.
            return long.TryParse(value, out val);
        }

        public static bool IsDateTime(string value)
        {
            DateTime val;
            return DateTime.TryParse(value, out val);
        }

        public static bool IsDouble(string value)
        {
            double val;
            return double.TryParse(value, out val);
        }

        public static bool IsDecimal(string value)
        {
            decimal val;
            return decimal.TryParse(value, out val);
        }
    }
}
