/*
 * Converts text to KS C 5601 bytes, holds a user's login fields and posts form data over HTTP.
 * unicode2ksc5601 builds its character table on the first call and reuses it after that.
 * GetPostData hands back the response text, or an error message, through its ref arguments.
 */
using System;
using System.Net;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace KeywordCombi.Interface
{
	public partial class CharacterMap
	{
		public CharacterMap() {
		}

		public static byte[] unicode2ksc5601(string text) {
			List<byte> result = new List<byte>();

			if (ksc5601Map == null) {
				// 유니코드 -> KS C 5601 (EUC-KR 2바이트 영역 A1A1-FEFE) 매핑 생성
				Dictionary<char, char> charMap = new Dictionary<char, char>();
				Encoding ksc5601 = Encoding.GetEncoding(51949);
				// Scans lead and trail bytes 0xA1 to 0xFE (94 x 94 pairs) in ascending order, so a
				// character decoded by two pairs keeps the lower code.
				for (int high = 0xA1; high <= 0xFE; high++) {
					for (int low = 0xA1; low <= 0xFE; low++) {
						char[] chars = ksc5601.GetChars(new byte[] { (byte)high, (byte)low });
						if (chars.Length == 1 && chars[0] != '?' && chars[0] != '\uFFFD' && !charMap.ContainsKey(chars[0]))
							charMap[chars[0]] = (char)((high << 8) | low);
					}
				}
				// Set only after the full scan, so later calls skip building the table.
				ksc5601Map = charMap;
			}

			// Example: a character mapped to 0xB0A1 yields 0xB0, 0xA1; 'A' (0x41) is unmapped and
			// yields the single byte 0x41; an unmapped character at 0xFF or above throws. Empty
			// text returns an empty array.
			foreach(char ch in text) {
				if (ksc5601Map.ContainsKey(ch)) {
					char code = ksc5601Map[ch];
					result.Add((byte)(code >> 8));
					result.Add((byte)(code & 0xff));
				} else if (ch < 0xff) {
					result.Add((byte)ch);
				} else {
					throw new System.ApplicationException(Message.No_Mapping_Information + ch);
				}
			}

			return result.ToArray();

		}

	}


	#region 사용자 정보 클래스
	public class UserData
	{
		public string strUserID;
		public string strUserPW;
		public string strAuthKey;
		public string strServiceEnddate;

		public UserData()
		{
			strUserID = "";
			strUserPW = "";
			strAuthKey = "";
			strServiceEnddate = "";
		}
	}
	#endregion

	#region WEB LIB CLASS
	/// <summary>
	/// 웹 대행 클래스
	/// </summary>
	/// 
	public class WebAgent
	{
		public WebAgent()
		{
		}

		///////////////////////////////////////////////////////////////
		//
		// Function Name : GetPostData
		// Date          : 2012.03.16
		// Description   : Indicates the web access function
		//
		// Arguments     :  serverAddress - Indicate server address
		//                  postData      - parameter
		//                  strRevData    - Recived data
		//
		// Returns Value :  true        - Success
		//                  false       - Fail
		///////////////////////////////////////////////////////////////
		public static bool GetPostData(string serverAddress, string postData, ref string strRevData, ref string strErrMsg)
		{
			bool bRes = true;
			try
			{
				HttpWebRequest httpReq = (HttpWebRequest)WebRequest.Create(serverAddress);

				httpReq.Method = "POST";
				// This matches the body's byte size because StreamWriter writes UTF-8 without a
				// preamble by default.
				httpReq.ContentLength = System.Text.Encoding.UTF8.GetByteCount(postData);
				httpReq.ContentType = "application/x-www-form-urlencoded";

				StreamWriter swReq = new StreamWriter(httpReq.GetRequestStream());

				// Send parameter
				swReq.Write(postData);
				// Closing flushes and ends the request body, which must happen before GetResponse.
				swReq.Close();

				// wait response from http server
				using (HttpWebResponse httpResp = (HttpWebResponse)httpReq.GetResponse())
				using (StreamReader srRes = new StreamReader(httpResp.GetResponseStream()))
				{
					strRevData = srRes.ReadToEnd();

					// Connection close.
					httpResp.Close();
					srRes.Close();
				}
			}
			catch (WebException e)
			{
				// Only WebException is caught, so other exceptions reach the caller, and on
				// failure strRevData keeps its incoming value.
				strErrMsg = e.Message + "\nInvalid Date Error. (returned -3999)";
				bRes = false;
			}
			return bRes;
		}
	}
	#endregion
}
