using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Windows.Forms;
using WMI = System.Windows.Media.Colors;

namespace ImageEditor
{
    internal static class TextConvert
    {
        public static string ToColumnName(int A_0)
        {
            string text = StringDecoder.DecodeString("");
            Decimal num = new Decimal(A_0);
            while (num > 0M)
            {
                Decimal num2 = Decimal.Remainder(--num, 26M);
                text = (char)(num2 + 97M) + text;
                num = Decimal.Divide(num - num2, 26M);
            }
            return text;
        }

        public static double ParseDouble(string A_0)
        {
            A_0 = A_0.Replace(StringDecoder.DecodeString(""), StringDecoder.DecodeString(""));
            double result = 0.0;
            try
            {
                result = Convert.ToDouble(A_0, CultureInfo.InvariantCulture);
            }
            catch
            {
            }
            return result;
        }

        public static double ParseDoubleFromObject(object A_0)
        {
            string text = StringDecoder.DecodeString("");
            try
            {
                text = A_0.ToString();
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
