/*
 * Static helpers shared by the service client: the base address that Interface_Calderen appends
 * endpoint paths to, Base64 conversion over UTF-8 bytes or over the bytes from
 * CharacterMap.unicode2ksc5601, a shape check for Base64 text, and a percent-encoder that escapes
 * every character.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using KeywordCombi.Interface;


namespace Comm.Interface
{
    public class Base
    {
        public static string strCalderen_Url = "http://service.example/api/index.php";

        /// <summary>
        /// Base64로 Decoding
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string Base64Decoding(string str)
        {
            // Throws FormatException when str is not valid Base64, and reads the decoded bytes as
            // UTF-8, so it is the inverse of Base64Encoding.
            byte[] decByte = Convert.FromBase64String(str);
            return System.Text.Encoding.UTF8.GetString(decByte);
        }

        /// <summary>
        /// Base64로 Encoding
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string Base64Encoding(string str)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(str));
        }

        /// <summary>
        /// 한글을 Base64인코딩
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string Base64Encoding_Han(string str)
        {
            // Differs from Base64Encoding only in the bytes encoded, which come from
            // CharacterMap.unicode2ksc5601 instead of UTF-8.
            return Convert.ToBase64String(CharacterMap.unicode2ksc5601(str));
        }

        /// <summary>
        /// Base64String 체크 함수
        /// a-zA-Z0-9 \ + 
        /// </summary>
        /// <param name="base64String"></param>
        /// <returns></returns>
        public static bool IsBase64String(string base64String)
        {
            base64String = base64String.Trim();
            // A null argument throws at Trim, while an empty or all-space string passes because
            // length 0 is a multiple of 4 and the pattern allows zero characters; '=' may appear
            // only at the end, at most twice.
            return (base64String.Length % 4 == 0) && Regex.IsMatch(base64String, @"^[a-zA-Z0-9\+/]*={0,2}$", RegexOptions.None);            
        }

        /// <summary>
        /// UrlEncode함수, 한글 지원
        /// </summary>
        /// <param name="urlText"></param>
        /// <returns></returns>
        public static string UrlEncode(string urlText)
        {
            string strResult = "";
            string[] chars = new string[urlText.Length];

            for (int i = 0; i < urlText.Length; i++)
            {
                chars[i] = urlText[i].ToString();
                foreach (char ch in chars[i].ToCharArray())
                {
                    int charCode = Convert.ToInt32(ch);
                    // Every UTF-16 unit is escaped, letters included, as '%' plus uppercase hex
                    // without padding: "Ab" gives "%41%62", a newline gives "%A" and '가' (U+AC00)
                    // gives "%AC00".
                    string hex = String.Format("%{0:X}", charCode);
                    strResult = strResult + hex;
                }
            }
            
            return strResult;
        }
    }
}
