/*
 * Fetches a list of strings for a keyword from a remote JSON endpoint using HttpWebRequest. All
 * instances share one static CookieContainer, so cookies from earlier requests go out with later
 * ones. TryFetchItems appends each extracted string to the caller's list and reports failure
 * through a ref string instead of throwing. ToUnicodeEscapes is a standalone character escaper,
 * and Dispose releases nothing.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using System.Net;
using System.IO;
using System.Text.RegularExpressions;

namespace KeywordCombi.Support
{
    class RemoteApiClient : IDisposable
    {
        string userAgent = StringTable.GetString(2829);

        string contentType = StringTable.GetString(2975);

        public RemoteApiClient()
        {
        }
        /// <summary>
        /// Because this is static, every instance and request reuses the same cookies.
        /// </summary>
        public static CookieContainer CookieContainer = new CookieContainer();
        /// <summary>
        /// Gives the same output as Base.UrlEncode: one table prefix plus a formatted code point
        /// per character, and an empty string for empty text.
        /// </summary>
        public string ToUnicodeEscapes(string text)
        {
            string result = "";
            string[] chars = new string[text.Length];
            for (int i = 0; i < text.Length; i++)
            {
                chars[i] = text[i].ToString();
                foreach (var ch in chars[i].ToCharArray())
                {
                    Int32 charCode = Convert.ToInt32(ch);
                    string hex = String.Format(StringTable.GetString(2492), charCode);
                    result += (StringTable.GetString(2503) + hex);
                }
            }

            return result;
        }

        /// <summary>
        /// Items are appended and never cleared, so earlier contents stay. After an exception, any
        /// items added before the failure also remain.
        /// </summary>
        public bool TryFetchItems(String keyword, ref List<string> items, ref string errorMessage)
        {
            bool success = false;
            try
            {
                // The keyword is placed as given between a table prefix and a table suffix.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(StringTable.GetString(2506) + keyword + StringTable.GetString(2605));
                request.Method = StringTable.GetString(2636);
                request.UserAgent = userAgent;
                request.ContentType = contentType;
                request.CookieContainer = CookieContainer;
                request.KeepAlive = true;

                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    var encode = StringTable.GetString(2643);
                    var encoding = System.Text.Encoding.GetEncoding(encode);
                    Stream stream = response.GetResponseStream();
                    StreamReader reader = new StreamReader(stream, encoding);
                    string strJsonData = reader.ReadToEnd();
                    // The body is already fully read, so the request, stream and reader are
                    // released here before parsing.
                    request.Abort();
                    stream.Close();
                    reader.Close();

                    JObject json = JObject.Parse(strJsonData);
                    // Walks four nested keys. A missing key yields null, the next indexer throws,
                    // and control lands in the catch.
                    JToken selected = json[StringTable.GetString(2654)][StringTable.GetString(2685)][StringTable.GetString(2724)][StringTable.GetString(2733)];
                    // selected holds JSON text, so it is parsed again. The field of its first
                    // element is itself JSON text, and a third parse turns it into the item array.
                    JArray itemAry = JArray.Parse(JArray.Parse(selected.ToString())[0][StringTable.GetString(2744)].ToString());
                    for (int i = 0; i < itemAry.Count; i++)
                    {
                        // Each element is reparsed as an object and one field is read from it.
                        // Every match of a table pattern is removed before the text is stored.
                        var item = Regex.Replace(JObject.Parse(itemAry[i].ToString())[StringTable.GetString(2775)].ToString(), StringTable.GetString(2806), "");
                        items.Add(item);
                    }
                }
                success = true;
            }
            catch (Exception e)
            {
                success = false;
                // Only the stack trace is reported, not e.Message.
                errorMessage = e.StackTrace;
            }

            return success;
        }

        public void Dispose()
        {
        }
    }
}
