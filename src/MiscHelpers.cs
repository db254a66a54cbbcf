/*
 * Static helpers for the editor: column letters from a zero-based index, lenient double parsing,
 * the screen's DPI scale, a cursor loaded through user32, and a string encrypt/decrypt pair.
 * Encrypt and Decrypt derive the same 32-byte key from the passphrase and salt fields and use the
 * same IV field. Decrypt can only read back text that Encrypt produced with the same field values.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using PassbildPro;

namespace ImageEditor
{
    static class MiscHelpers
    {
        public static int Limit = 100;

        [DllImport("user32.dll")]
        public static extern IntPtr LoadCursor(IntPtr hInstance, int lpCursorName);

        /// <summary>
        /// Builds lowercase letters from 0: 0 gives a, 25 gives z, 26 gives aa, 27 gives ab. The
        /// division is decimal, so after the first letter the dividend carries a fraction (27
        /// leaves 25/26), which the char cast truncates. A negative input gives an empty string.
        /// </summary>
        public static string ToColumnLetters(int iCol)
        {
            string columnName = "";
            decimal dividend = iCol;
            while (dividend >= 0)
            {
                decimal modulo = dividend % 26;
                columnName = ((char)(97 + modulo)).ToString() + columnName;
                dividend = (dividend - (modulo + 1)) / 26;
            }
            return columnName;
        }

        public static double ParseDouble(string value)
        {
            // Swaps one decoded string for another before the invariant-culture parse; any parse
            // failure is swallowed and 0.0 is returned.
            value = value.Replace(StringDecoder.Decode("-"), StringDecoder.Decode("/"));
            double result = 0.0;
            try
            {
                result = double.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch
            {
            }
            return result;
        }

        public static double ParseDouble(object value)
        {
            string text = "";
            try
            {
                // A null value makes ToString throw; the throw is caught, and the empty string
                // left behind fails to parse, so 0.0 is returned.
                text = value.ToString();
            }
            catch
            {
            }
            text = text.Replace(StringDecoder.Decode("-"), StringDecoder.Decode("/"));
            double result = 0.0;
            try
            {
                result = double.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch
            {
            }
            return result;
        }

        public static float GetDpiScale()
        {
            using (Graphics graphics = System.Drawing.Graphics.FromHwnd(System.IntPtr.Zero)) 
            {
                // Ratio of the screen's horizontal resolution to the 96 DPI baseline, e.g. 144 DPI
                // gives 1.5.
                return graphics.DpiX / 96f;
            }
        }

        public static System.Windows.Forms.Cursor GetWaitCursor()
        {
            // 32649 is the system hand cursor of user32, which only Windows has; elsewhere the hand is Cursors.Hand.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return Cursors.Hand;
            return new System.Windows.Forms.Cursor(LoadCursor(IntPtr.Zero, 32649));
        }

        private static readonly string Passphrase = "";
        private static readonly string SaltText = "";
        private static readonly string IvText = "";

        public static string Encrypt(string encryptString)
        {
            try
            {
                byte[] bytes = Encoding.UTF8.GetBytes(encryptString);
                Rfc2898DeriveBytes rfc2898DeriveBytes = new Rfc2898DeriveBytes(Passphrase, Encoding.ASCII.GetBytes(SaltText));
                // The 32 derived bytes form a 256-bit key; Decrypt must derive it the same way.
                byte[] bytes2 = rfc2898DeriveBytes.GetBytes(32);
                RijndaelManaged rijndaelManaged = new RijndaelManaged
                {
                    Mode = CipherMode.CBC,
                    Padding = PaddingMode.Zeros
                };
                ICryptoTransform transform = rijndaelManaged.CreateEncryptor(bytes2, Encoding.ASCII.GetBytes(IvText));
                byte[] array;
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    using (CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write))
                    {
                        cryptoStream.Write(bytes, 0, bytes.Length);
                        // FlushFinalBlock writes the last zero-padded block, so it must run before
                        // ToArray or the end of the ciphertext would be missing.
                        cryptoStream.FlushFinalBlock();
                        array = memoryStream.ToArray();
                        cryptoStream.Close();
                    }
                    memoryStream.Close();
                }
                return Convert.ToBase64String(array);
            }
            catch
            {
                // Any failure in key derivation, transform creation or encryption returns an empty
                // string instead of throwing.
                return "";
            }
        }

        public static string Decrypt(string decryptString)
        {
            try
            {
                byte[] array = Convert.FromBase64String(decryptString);
                Rfc2898DeriveBytes rfc2898DeriveBytes = new Rfc2898DeriveBytes(Passphrase, Encoding.ASCII.GetBytes(SaltText));
                byte[] bytes = rfc2898DeriveBytes.GetBytes(32);
                RijndaelManaged rijndaelManaged = new RijndaelManaged
                {
                    Mode = CipherMode.CBC,
                    Padding = PaddingMode.None
                };
                ICryptoTransform transform = rijndaelManaged.CreateDecryptor(bytes, Encoding.ASCII.GetBytes(IvText));
                MemoryStream memoryStream = new MemoryStream(array);
                CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Read);
                // Without padding removal the plaintext is never longer than the ciphertext, so a
                // buffer of the ciphertext's length holds it.
                byte[] array2 = new byte[array.Length];
                int count = cryptoStream.Read(array2, 0, array2.Length);
                memoryStream.Close();
                cryptoStream.Close();
                // Strips the zero padding Encrypt added; NUL characters that really ended the
                // original text are stripped too.
                return Encoding.UTF8.GetString(array2, 0, count).TrimEnd("\0".ToCharArray());
            }
            catch
            {
                // Malformed Base64 or any decryption failure also returns an empty string.
                return "";
            }
        }
    }
}
