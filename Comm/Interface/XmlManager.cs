using System;
using System.Xml;
using System.Security.Cryptography;
using Comm.Interface;

namespace KeywordCombi.Interface {
	public class XmlManager {
		///////////////////////////////////////////////////////////////
		// 함수명     : constructor
		// 작성일     : 2012-03-16
		// 설명       : XmlManager class 초기화
		// 매개변수   : none
		//			    
		///////////////////////////////////////////////////////////////
		public XmlManager() {
		}

		//////////////////////////////////
		//function for generate xml doc //
		//////////////////////////////////

		// wrapping node into element which has name ad value
		// execute XML creation on this function
		protected XmlNode CreateNode(XmlDocument xmlDoc, string name, string innerXml) {
			XmlElement node = xmlDoc.CreateElement(string.Empty, name, string.Empty);
			node.InnerXml = innerXml;

			return node;
		}

		protected XmlNode CreateNode(XmlDocument xmlDoc, string name, Int32 innerXml) {
			XmlElement node = xmlDoc.CreateElement(string.Empty, name, string.Empty);
			node.InnerXml = innerXml.ToString();

			return node;
		}

		///////////////////////////////////////////////////////////////
		// 함수명     : Make_UserLogin
		// 작성일     : 2012-03-16
		// 설명       : 로그인 XML파일 생성
		// 매개변수   : strUserID			사용자 ID
		//				strUserPW			사용자 암호
		//				strAppCode		    인증 코드( Controller 프로그램 Key )
		///////////////////////////////////////////////////////////////
		public string Make_UserLogin(string strUserID, string strUserPW, string strAppCode) {
			XmlDocument xmlReqDoc = new XmlDocument();
			XmlNode elementCommand = xmlReqDoc.CreateNode(XmlNodeType.Element, "COMMAND", string.Empty);
			xmlReqDoc.AppendChild(elementCommand);

			//사용자ID
			elementCommand.AppendChild(CreateNode(xmlReqDoc, "USERID", Base.Base64Encoding(strUserID)));
			//사용자 암호 
			elementCommand.AppendChild(CreateNode(xmlReqDoc, "USERPW", Base.Base64Encoding(strUserPW)));
			//사용자 인증 코드 
			elementCommand.AppendChild(CreateNode(xmlReqDoc, "APP_CODE", Base.Base64Encoding(strAppCode)));

			return Base.UrlEncode(xmlReqDoc.OuterXml);
		}

		///////////////////////////////////////////////////////////////
		// 함수명     : Make_UserLogout
		// 작성일     : 2012-03-16
		// 설명       : 로그아웃 XML파일 생성
		// 매개변수   : strAuthKey			인증키
		//				strUserID			사용자 ID
		//				strAppCode		    인증 코드( Controller 프로그램 Key )
		///////////////////////////////////////////////////////////////
		public string Make_UserLogout(string strAuthKey, string strUserID, string strAppCode) {
			XmlDocument xmlReqDoc = new XmlDocument();
			XmlNode elementCommand = xmlReqDoc.CreateNode(XmlNodeType.Element, "COMMAND", string.Empty);
			xmlReqDoc.AppendChild(elementCommand);

			//인증키
			elementCommand.AppendChild(CreateNode(xmlReqDoc, "AUTH_KEY", Base.Base64Encoding(strAuthKey)));
			//사용자 ID
			elementCommand.AppendChild(CreateNode(xmlReqDoc, "USERID", Base.Base64Encoding(strUserID)));
			//사용자 인증 코드 
			elementCommand.AppendChild(CreateNode(xmlReqDoc, "APP_CODE", Base.Base64Encoding(strAppCode)));

			return Base.UrlEncode(xmlReqDoc.OuterXml);
		}

		///////////////////////////////////////////////////////////////
		// 함수명     : MakeXML_ValidationInfo
		// 작성일     : 2012-03-16
		// 설명       : 서비스 기간 확인 XML파일 생성
		// 매개변수   : strAuthKey			인증키
		//				strUserID			사용자 ID
		//				strProductCode	    등록코드
		//				strAppCode		    인증 코드
		///////////////////////////////////////////////////////////////
		public string MakeXML_ValidationInfo(string strAuthKey, string strUserID, string strProductCode, string strAppCode) {
			XmlDocument xmlReqDoc = new XmlDocument();
			XmlNode elementCommand = xmlReqDoc.CreateNode(XmlNodeType.Element, "COMMAND", string.Empty);
			xmlReqDoc.AppendChild(elementCommand);

			//인증키
			elementCommand.AppendChild(CreateNode(xmlReqDoc, "AUTH_KEY", Base.Base64Encoding(strAuthKey)));
			//사용자 ID
			elementCommand.AppendChild(CreateNode(xmlReqDoc, "USERID", Base.Base64Encoding(strUserID)));
			//등록코드
			elementCommand.AppendChild(CreateNode(xmlReqDoc, "PRODUCT_ID", Base.Base64Encoding(strProductCode)));
			//인증 코드 
			elementCommand.AppendChild(CreateNode(xmlReqDoc, "APP_CODE", Base.Base64Encoding(strAppCode)));

			return Base.UrlEncode(xmlReqDoc.OuterXml);
		}

		///////////////////////////////////////////////////////////////
		// 함수명     : MakeXML_ServiceInfo
		// 작성일     : 2012-03-16
		// 설명       : 서비스 정보 정보 XML파일 생성
		// 매개변수   : strAuthKey			인증키
		//				strUserID			사용자 ID
		//				strProductCode	    등록코드
		//				strAppCode		    인증 코드( Controller 프로그램 Key )
		///////////////////////////////////////////////////////////////
		public string MakeXML_ServiceInfo(string strAuthKey, string strUserID, string strProductCode, string strAppCode) {
			XmlDocument xmlReqDoc = new XmlDocument();
			XmlNode elementCommand = xmlReqDoc.CreateNode(XmlNodeType.Element, "COMMAND", string.Empty);
			xmlReqDoc.AppendChild(elementCommand);

			//인증키
			elementCommand.AppendChild(CreateNode(xmlReqDoc, "AUTH_KEY", Base.Base64Encoding(strAuthKey)));
			//사용자 ID
			elementCommand.AppendChild(CreateNode(xmlReqDoc, "USERID", Base.Base64Encoding(strUserID)));
			//등록코드
			elementCommand.AppendChild(CreateNode(xmlReqDoc, "PRODUCT_ID", Base.Base64Encoding(strProductCode)));
			//인증 코드 
			elementCommand.AppendChild(CreateNode(xmlReqDoc, "APP_CODE", Base.Base64Encoding(strAppCode)));

			return Base.UrlEncode(xmlReqDoc.OuterXml);
		}

		public string MakeXML_OpenAPIkeyInfo(string strAuthKey, int nOpenAPIType) {
			XmlDocument xmlReqDoc = new XmlDocument();
			XmlNode elementCommand = xmlReqDoc.CreateNode(XmlNodeType.Element, "COMMAND", string.Empty);
			xmlReqDoc.AppendChild(elementCommand);

			//인증키
			elementCommand.AppendChild(CreateNode(xmlReqDoc, "AUTH_KEY", Base.Base64Encoding(strAuthKey)));
			//Open API 키 타입
			elementCommand.AppendChild(CreateNode(xmlReqDoc, "OPEN_API_KEY_TYPE",nOpenAPIType.ToString()));

			return Base.UrlEncode(xmlReqDoc.OuterXml);
		}

		///////////////////////////////////////////////////////////////
		// 함수명     : Parser_Result
		// 작성일     : 2012-03-16
		// 설명       : 로그인, 로그아웃 XML파일 Parser
		// 매개변수   : strXmlDoc			반환된 XML Data
		//				strMsg			    반환 메세지
		///////////////////////////////////////////////////////////////
		public int Parser_Result(string strXmlDoc, ref string strMsg) {
			XmlDocument xmlResDoc = new XmlDocument();
			int nRetValue = 0;

			try {
				xmlResDoc.LoadXml(strXmlDoc);
				XmlNode xmlCommand = xmlResDoc.SelectSingleNode("COMMAND");

				nRetValue = Int32.Parse(xmlCommand.SelectSingleNode("RESULT").InnerText);
				string strResMsg = xmlCommand.SelectSingleNode("RES_MSG").InnerText;

				if (Base.IsBase64String(strResMsg))
					strMsg = Base.Base64Decoding(strResMsg);
				else
					strMsg = strResMsg;
			}
			catch (System.Exception) {
				strMsg = "response data parameter error.";

				return -1;
			}
			return nRetValue;
		}

		///////////////////////////////////////////////////////////////
		// 함수명     : Parser_LoginData
		// 작성일     : 2012-03-16
		// 설명       : 로그인 XML파일 Parser
		// 매개변수   : strXmlDoc			반환된 XML Data
		//				strMsg			    반환 메세지
		//				strAuthKey			반환된 인증키
		///////////////////////////////////////////////////////////////
		public bool Parser_LoginData(string strXmlDoc, ref string strMsg, ref string strAuthKey) {
			XmlDocument docResult = new XmlDocument();
			XmlNode xmlCommand = null;

			try {
				docResult.LoadXml(strXmlDoc);
				xmlCommand = docResult.SelectSingleNode("COMMAND");

				strAuthKey = xmlCommand.SelectSingleNode("AUTH_KEY").InnerText;

				strAuthKey = Base.Base64Decoding(strAuthKey);

				return true;
			}
			catch (System.Exception) {
				strMsg = "returned XmlDoc is null!!!";  // 수신된 XML Data가 NULL이다.

				return false;
			}
		}

		///////////////////////////////////////////////////////////////
		// 함수명     : Parser_ValidationInfo
		// 작성일     : 2012-03-16
		// 설명       : 서비스 기간 확인 XML파일 Parser
		// 매개변수   : strXmlDoc			반환된 XML Data
		//				strMsg			    반환 메세지
		//				nServiceTerm		반환된 서비스 기간
		///////////////////////////////////////////////////////////////
		public int Parser_ValidationInfo(string strXmlDoc, ref string strMsg, ref int nServiceTerm) {
			XmlDocument docResult = new XmlDocument();
			XmlNode xmlCommand = null;

			try {
				docResult.LoadXml(strXmlDoc);
				xmlCommand = docResult.SelectSingleNode("COMMAND");

				int nResult = Int32.Parse(xmlCommand.SelectSingleNode("RESULT").InnerText);
				string strResMsg = xmlCommand.SelectSingleNode("RES_MSG").InnerText;

				if (Base.IsBase64String(strResMsg))
					strMsg = Base.Base64Decoding(strResMsg);
				else
					strMsg = strResMsg;

				if (nResult == 0)
					nServiceTerm = Convert.ToInt32(xmlCommand.SelectSingleNode("SERVICE_TERM").InnerText);

				return nResult;
			}
			catch (System.Exception) {
				strMsg = "response data parameter error.";

				return -1;
			}
		}

		///////////////////////////////////////////////////////////////
		// 함수명     : Parser_ServiceInfo
		// 작성일     : 2012-03-16
		// 설명       : 서비스 정보 정보 XML파일 Parser
		// 매개변수   : strXmlDoc			반환된 XML Data
		//				strMsg			    반환 메세지
		//				strService_Enddate	서비스 종료일
		///////////////////////////////////////////////////////////////
		public int Parser_ServiceInfo(string strXmlDoc, ref string strMsg, ref string strService_Enddate) {
			XmlDocument docResult = new XmlDocument();
			XmlNode xmlCommand = null;

			try {
				docResult.LoadXml(strXmlDoc);
				xmlCommand = docResult.SelectSingleNode("COMMAND");

				int nResult = Int32.Parse(xmlCommand.SelectSingleNode("RESULT").InnerText);
				string strResMsg = xmlCommand.SelectSingleNode("RES_MSG").InnerText;

				if (Base.IsBase64String(strResMsg))
					strMsg = Base.Base64Decoding(strResMsg);
				else
					strMsg = strResMsg;

				if (nResult == 0)
					strService_Enddate = Base.Base64Decoding(xmlCommand.SelectSingleNode("SERVICE_ENDDATE").InnerText);

				return nResult;
			}
			catch (System.Exception) {
				strMsg = "response data parameter error.";

				return -1;
			}
		}

		public int Parser_OpenAPIKeyInfo(string strXmlDoc, ref string strMsg, ref string strAPIKey, ref string strAPIAuthKey, ref string strCustomerID) {
			XmlDocument docResult = new XmlDocument();
			XmlNode xmlCommand = null;

			try {
				docResult.LoadXml(strXmlDoc);
				xmlCommand = docResult.SelectSingleNode("COMMAND");

				int nResult = Int32.Parse(xmlCommand.SelectSingleNode("RESULT").InnerText);
				string strResMsg = xmlCommand.SelectSingleNode("RES_MSG").InnerText;

				if (Base.IsBase64String(strResMsg))
					strMsg = Base.Base64Decoding(strResMsg);
				else
					strMsg = strResMsg;

				if (nResult == 0) {
					strAPIKey = Base.Base64Decoding(xmlCommand.SelectSingleNode("ACCESS_KEY").InnerText);
					strAPIAuthKey = Base.Base64Decoding(xmlCommand.SelectSingleNode("ACCESS_AUTH_KEY").InnerText);
					strCustomerID = Base.Base64Decoding(xmlCommand.SelectSingleNode("CUSTOMER_ID").InnerText);
				}

				return nResult;
			}
			catch (System.Exception) {
				strMsg = "response data parameter error.";

				return -1;
			}
		}
	}
}
