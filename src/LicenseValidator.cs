/*
 * Validates license data by turning two input strings into a token: both are padded if short,
 * their characters are interleaved and lowercased, and the result is run through ComputeChecksum
 * three ways, with the decimal results joined together. VerifyToken compares that token to an
 * expected string. VerifyFileHash reads fields from lines of a file, derives the same token
 * through the private two-string ToStr, then compares an MD5 hex digest of the fields and token
 * with a value stored in the file. ComputeChecksum is the primitive behind every check, and the
 * class keeps no state between calls.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace ImageEditor
{
    class LicenseValidator
    {
        public static bool VerifyToken(string firstPart, string secondPart, string expectedToken)
        {
            // A null argument throws here rather than returning false, because Length is read
            // directly.
            if (firstPart.Length < 1 || secondPart.Length < 1)
            {
                return false;
            }

            string tempFirst = firstPart;
            string tempSecond = secondPart;
            if (tempFirst.Length < 4)
            {
                tempFirst = tempFirst + StringDecoder.DecodeString("bũɰ");
            }
            if (tempSecond.Length < 4)
            {
                tempSecond += StringDecoder.DecodeString("pŦɧ");
            }

            // For "abcd" and "wxyz" this builds "a"+"xy"+"d"+"w"+"bc"+"z" = "axydwbcz": the outer
            // characters of each string swap places around the other string's middle.
            string combined = tempFirst.Substring(0, 1) + tempSecond.Substring(1, tempSecond.Length - 2) + tempFirst.Substring(tempFirst.Length - 1, 1) + tempSecond.Substring(0, 1) + tempFirst.Substring(1, tempFirst.Length - 2) + tempSecond.Substring(tempSecond.Length - 1, 1);
            string lowered = combined.ToLower();
            char[] shifted = lowered.ToCharArray();
            // Each character is replaced by its hash code plus two, cast back to a char, giving a
            // second variant of the text to checksum.
            for (int loop = 0; loop < shifted.Length; loop++)
            {
                int tmp = shifted[loop].GetHashCode();
                shifted[loop] = (char)(tmp += 2);

            }
            // The token is three decimal checksums concatenated, so its length varies with the
            // input and the parts are not delimited.
            string result = ComputeChecksum(lowered) + ComputeChecksum(ComputeChecksum(lowered)) + ComputeChecksum(new string(shifted));
            if (result == expectedToken)
            {
                return true;
            }

            // The second attempt is the same token, except the third part hashes the string
            // returned by the array's ToString().
            result = ComputeChecksum(lowered) + ComputeChecksum(ComputeChecksum(lowered)) + ComputeChecksum(shifted.ToString());
            if (result == expectedToken)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Recursively reverses the text and puts a "2" between characters: "abc" gives
        /// SCL("bc")+"2"+"a" = "c2b"+"2a" = "c2b2a". One character or an empty string comes back
        /// unchanged.
        /// </summary>
        public static string ShiftCharsLeft(string p_inputText)
        {
            if (p_inputText.Length != 1 && !string.IsNullOrEmpty(p_inputText))
            {
                return ShiftCharsLeft(p_inputText.Substring(1)) + 2 + p_inputText.Substring(0, 1);
            }
            else
            {
                return p_inputText;
            }
        }
        /// <summary>
        /// Recursively reverses, with the one-character base case returning "" + 2. For example,
        /// "abc" traces to "2"+"b"+"a" = "2ba". An empty string reaches Substring(1), which throws.
        /// </summary>
        public static string ReverseString(string p_inputText)
        {

            if (p_inputText.Length != 1 && !string.IsNullOrEmpty(p_inputText))
            {
                return ReverseString(p_inputText.Substring(1)) + p_inputText.Substring(0, 1);
            }
            return p_inputText.Substring(1) + 2;
        }
        /// <summary>
        /// ehash1 holds only the current character's contribution, while ehash2 accumulates across
        /// the string. For "a" (97, odd), ehash1 = 45695 and ehash2 = 321345 + 45695*23 = 1372330.
        /// That value mod 4 is 2, so no bonus is added and the method returns "1372330". Under
        /// default unchecked arithmetic, long inputs can wrap and yield a negative string.
        /// </summary>
        public static string ComputeChecksum(string p_text)
        {
            int ehash1 = 0;
            int ehash2 = 321345;
            for (int i = 0; i < p_text.Length; i++)
            {
                {
                    ehash1 = p_text[i];
                    if (ehash1 % 2 == 0)
                    {
                        ehash1 = ehash1 * 32;
                    }
                    else
                    {
                        ehash1 += 45598;
                    }
                    ehash2 += ehash1 * 23;
                    if (ehash2 % 4 == 0)
                    {
                        ehash2 += 2345645;
                    }
                }
            }
            return ehash2.ToString();

        }
        /// <summary>
        /// Exact ordinal comparison of the checksum of p_pass1 with p_pass2. This is the only
        /// instance member.
        /// </summary>
        public bool CheckChecksum(string p_pass1, string p_pass2)
        {
            string hash1 = ComputeChecksum(p_pass1);
            if (hash1 == p_pass2)
            {
                return true;
            }
            return false;
        }        
        public static bool VerifyFileHash(string palfilepath, out string setting, out string email, out string confirm_pass)
        {
            setting = string.Empty;
            email = string.Empty;
            confirm_pass = string.Empty;
            try
            {
                var filearr = File.ReadAllBytes(palfilepath);
                string XmlToStr = ToStr(filearr);

                string[]  wordlist = XmlToStr.Split('\n');
                string txts_index = wordlist[1];
                string filetxt = wordlist[2];
                string text2 = wordlist[3];
                string lastvalidate = wordlist[5].Substring(0, 8);
                if (lastvalidate.Equals(string.Empty))
                {

                    string validhasch = wordlist[5].Substring(8);

                    if (filetxt.Length < 1)
                        filetxt = txts_index;
                    if (text2.Length < 1)
                        text2 = txts_index;
                    setting = filetxt;
                    email = text2;
                    confirm_pass = ToStr(filetxt, text2);
                    var encoding = new UTF8Encoding();
                    // The digest covers a fixed prefix, both fields and the derived token, joined
                    // by a decoded separator and encoded as UTF-8.
                    byte[] plain = encoding.GetBytes("@Br\nClohd^8ps\nb&Ʀ" + filetxt + StringDecoder.DecodeString("&Ʀ") + text2 + StringDecoder.DecodeString("&Ʀ") + confirm_pass);
                    var md5 = new MD5CryptoServiceProvider();
                    var base64 = md5.ComputeHash(plain);
                    string base64Str = ToHexString(base64);

                    bool isPass = false;
                    if (validhasch == base64Str)
                    {
                        isPass = true;
                    }
                    return isPass;
                }
                else
                    return false;

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
        }
        /// <summary>
        /// Reinterprets each pair of bytes as one UTF-16 char, with no text decoding. An odd byte
        /// count leaves BlockCopy one byte short of space, so it throws.
        /// </summary>
        private static string ToStr(byte[] bytes)
        {
            var stringChars = new char[bytes.Length / 2];
            var temp = stringChars;
            System.Buffer.BlockCopy(bytes, 0, temp, 0, bytes.Length);

            return new String(stringChars);
        }

        public static string ToHexString(byte[] b)
        {
            var c = BitConverter.ToString(b);
            // BitConverter.ToString separates hex pairs; removing the decoded separator gives the
            // form stored in the file.
            var result = (c.Replace(StringDecoder.DecodeString(","), ""));
            return result;
        }
        /// <summary>
        /// Expects an even-length hex string; an odd trailing character makes Substring throw.
        /// </summary>
        public static byte[] FromHexString(string s)
        {
            int length = s.Length;
            byte[] array = new byte[length / 2];
            for (int i = 0; i < length; i += 2)
            {
                array[i / 2] = Convert.ToByte(s.Substring(i, 2), 16);
            }
            return array;
        }
        /// <summary>
        /// Same derivation as VerifyToken, but with inputs trimmed first, and it returns "" instead
        /// of a token when either trimmed input is empty or the combined text is shorter than 4.
        /// </summary>
        private static string ToStr(string first, string second)
        {
            first = first.TrimStart();
            first = first.TrimEnd();
            second = second.TrimStart();
            second = second.TrimEnd();

            if (first.Length < 1 || second.Length < 1)
                return "";

            string tempfile = first;
            string tempemail = second;
            if (tempfile.Length < 4)
                tempfile = tempfile + StringDecoder.DecodeString("bũɰ");
            if (tempemail.Length < 4)
                tempemail = tempemail + StringDecoder.DecodeString("pŦɧ");

            string combined = tempfile.Substring(0, 1) + tempemail.Substring(1, tempemail.Length - 2) + tempfile.Substring(tempfile.Length - 1, 1) + tempemail.Substring(0, 1) + tempfile.Substring(1, tempfile.Length - 2) + tempemail.Substring(tempemail.Length - 1, 1);
            string lowered = combined.ToLower();
            char[] shifted = lowered.ToCharArray();
            for (int loop = 0; loop < shifted.Length; loop++)
            {
                int tmp = shifted[loop].GetHashCode();
                shifted[loop] = (char)(tmp += 2);

            }
            if (lowered.Length >= 4)
            {
                return ComputeChecksum(lowered) + ComputeChecksum(ComputeChecksum(lowered)) + ComputeChecksum(new string(shifted));
            }
            else
            {
                return "";
            }
        }
    }
}
