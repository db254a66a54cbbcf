/*
 * Turns positive integers into lowercase letter sequences and parses text or objects as
 * invariant-culture doubles, returning 0 instead of throwing when parsing fails.
 */
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Windows.Forms;
using WMI = System.Windows.Media.Colors;

namespace ImageEditor
{
    internal static class TextConvert
    {
        /// <summary>
        /// Works as bijective base 26, prepending a to z to the decoded start value: 1 gives a, 26
        /// gives z, 27 gives aa; for 28, 27 % 26 = 1 gives b, (27 - 1) / 26 = 1, then 0 gives a, so
        /// ab. Zero or negative input returns the start value.
        /// </summary>
        public static string ToColumnName(int number)
        {
            string columnName = StringDecoder.DecodeString("");
            Decimal remaining = new Decimal(number);
            while (remaining > 0M)
            {
                Decimal digit = Decimal.Remainder(--remaining, 26M);
                columnName = (char)(digit + 97M) + columnName;
                remaining = Decimal.Divide(remaining - digit, 26M);
            }
            return columnName;
        }

        public static double ParseDouble(string text)
        {
            text = text.Replace(StringDecoder.DecodeString(""), StringDecoder.DecodeString(""));
            double result = 0.0;
            try
            {
                result = Convert.ToDouble(text, CultureInfo.InvariantCulture);
            }
            catch
            {
            }
            return result;
        }

        public static double ParseDoubleFromObject(object value)
        {
            string text = StringDecoder.DecodeString("");
            try
            {
                // If value is null this throws, the catch swallows it, and text keeps the decoded
                // default.
                text = value.ToString();
            }
            catch
            {
            }
            text = text.Replace(StringDecoder.DecodeString(""), StringDecoder.DecodeString(""));
            double result = 0.0;
            try
            {
                result = Convert.ToDouble(text, CultureInfo.InvariantCulture);
            }
            catch
            {
            }
            return result;
        }
    }
}
