/*
 * Static helpers shared by the Calderen classes: a service base address read from the string
 * table, UTF-8 and KS C 5601 Base64 encoding, a Base64 shape check and a per-character escaper.
 * These methods keep no state apart from that address. Interface_Calderen prepends the address to
 * every request path.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace KeywordCombi.Interface
{
    public class Base
    {
        public Base()
        {

        }

        /// <summary>
        /// This is read once, when Base is first used, and every Interface_Calderen endpoint starts
        /// with this value.
        /// </summary>
        public static string strCalderen_Url = Support.StringTable.GetString(3071);

        public static string Base64Decoding(string str)
        {
            // Convert.FromBase64String throws FormatException on malformed input, and that
            // exception is not caught here.
            byte[] decbuff = Convert.FromBase64String(str);
            return System.Text.Encoding.UTF8.GetString(decbuff);
        }

        public static string Base64Encoding(string str)
        {
            byte[] encbuff = System.Text.Encoding.UTF8.GetBytes(str);
            return Convert.ToBase64String(encbuff);
        }

        public static string Base64Encoding_Han(string str)
        {
            // Unlike Base64Encoding, the bytes come from CharacterMap.unicode2ksc5601 rather than
            // from UTF-8.
            byte[] encbuff = CharacterMap.unicode2ksc5601(str);
            return Convert.ToBase64String(encbuff);
        }
        public static bool IsBase64String(string base64String)
        {
            // Trim throws on null, and outer whitespace is ignored by both checks, so " QUJD "
            // passes the length test as 4 characters.
            base64String = base64String.Trim();
            return (base64String.Length % 4 == 0) && Regex.IsMatch(base64String, Support.StringTable.GetString(3024), RegexOptions.None);
        }

        public static string UrlEncode(string urlText)
        {
            string sReturn = "";
            string[] chars = new String[urlText.Length];
            // Each character becomes a table prefix followed by its code point, formatted with a
            // table format string. chars[i] holds one character, so the inner loop runs once per
            // position, and empty input returns an empty string.
            for (int i = 0; i < urlText.Length; i++)
            {
                chars[i] = urlText[i].ToString();
                foreach (var c in chars[i].ToCharArray())
                {
                    Int32 charCode = Convert.ToInt32(c);
                    string hex = String.Format(Support.StringTable.GetString(2492), charCode);
                    sReturn += (Support.StringTable.GetString(2503) + hex);
                }
            }

            return sReturn;
        }
    }   //class_Base
}
