using System;
using System.Data;
using System.Globalization;

namespace BririMex
{
    /// <summary>
    /// Data-reader and string extensions used throughout the library.
    /// </summary>
    internal static class TypeExtensions
    {
        /// <summary>
        /// The column's value as text; NULL gives an empty string. A column that is not in the
        /// result throws, as the reader does.
        /// </summary>
        public static string ConvertNullToString(this IDataRecord rdr, string strFieldName)
        {
            object oValue = rdr[strFieldName];
            return oValue == null || oValue == DBNull.Value ? string.Empty : oValue.ToString();
        }

        public static DateTime? ConvertToNullableDateTime(this IDataRecord rdr, string strFieldName)
        {
            object oValue = rdr[strFieldName];
            if (oValue == null || oValue == DBNull.Value) return null;
            if (oValue is DateTime) return (DateTime)oValue;
            DateTime dte;
            return DateTime.TryParse(oValue.ToString(), out dte) ? dte : (DateTime?)null;
        }

        /// <summary>Any text the date parser accepts; an empty string is not a date.</summary>
        public static bool IsDate(this string strValue)
        {
            DateTime dte;
            return !string.IsNullOrWhiteSpace(strValue) && DateTime.TryParse(strValue, out dte);
        }

        public static bool IsNumeric(string strValue)
        {
            double dbl;
            return !string.IsNullOrWhiteSpace(strValue) && double.TryParse(strValue, NumberStyles.Any, CultureInfo.CurrentCulture, out dbl);
        }

        public static bool IsBooleanTrue(string strValue)
        {
            switch ((strValue ?? string.Empty).Trim().ToUpper())
            {
                case "TRUE": case "YES": case "Y": case "-1": case "1": return true;
                default: return false;
            }
        }

        public static bool IsBooleanFalse(string strValue)
        {
            switch ((strValue ?? string.Empty).Trim().ToUpper())
            {
                case "FALSE": case "NO": case "N": case "0": return true;
                default: return false;
            }
        }

        public static bool IsBlankEmptyOrWhiteSpace(this string strValue)
        {
            return string.IsNullOrWhiteSpace(strValue);
        }

        /// <summary>VB-style Left: at most the first intLength characters.</summary>
        public static string Left(this string strValue, int intLength)
        {
            if (string.IsNullOrEmpty(strValue) || intLength <= 0) return string.Empty;
            return intLength >= strValue.Length ? strValue : strValue.Substring(0, intLength);
        }

        /// <summary>VB-style Right: at most the last intLength characters.</summary>
        public static string Right(this string strValue, int intLength)
        {
            if (string.IsNullOrEmpty(strValue) || intLength <= 0) return string.Empty;
            return intLength >= strValue.Length ? strValue : strValue.Substring(strValue.Length - intLength);
        }
    }
}
