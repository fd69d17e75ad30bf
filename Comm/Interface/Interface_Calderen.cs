/*
 * Client for a remote service in which each method joins an endpoint path to Base.strCalderen_Url,
 * builds an XML payload with the shared XmlManager, posts it as "fields=..." through
 * WebAgent.GetPostData and parses the reply. A failed post returns -1 at once; otherwise the
 * return value comes from an XmlManager parser, and further results such as messages, the auth
 * key, the service end date and API keys travel back through ref parameters. The other calls take
 * an auth key as strAuthKey, which Login writes into User.strAuthKey.
 */
using KeywordCombi.Interface;

namespace Comm.Interface
{
    public  class Interface_Calderen 
    {
        /// <summary>
        /// One XmlManager per client builds every request body and parses every response, so all
        /// calls on the same instance share it.
        /// </summary>
        XmlManager m_cXmlMgr = new XmlManager();

        public Interface_Calderen()
        {
        }

        /// <summary>
        /// 타임아웃, 실패의 경우 -1리턴, 그 외에는 결과 파싱값 리턴
        /// </summary>
        /// <param name="strUserID"></param>
        /// <param name="strUserPW"></param>
        /// <param name="nAppCode"></param>
        /// <param name="User"></param>
        /// <param name="strMsg"></param>
        /// <returns></returns>
        public int Login(string strUserID, string strUserPW, int nAppCode, ref UserData User, ref string strMsg)
        {
            int nRes = 0;

            string strUrl = Comm.Interface.Base.strCalderen_Url + "/dataLoader/userLogin";
            // The posted body is the single field "fields" with the XML from XmlManager appended
            // as-is, with no URL-encoding applied here.
            string strContents = "fields=" + m_cXmlMgr.Make_UserLogin(strUserID, strUserPW, nAppCode.ToString());
            
            string strResData = "";
            // A transport failure returns -1 before any parsing, and strMsg then holds whatever
            // GetPostData wrote.
            if (!WebAgent.GetPostData(strUrl, strContents, ref strResData, ref strMsg))
            {
                nRes = -1;
                return nRes;
            }

            nRes = m_cXmlMgr.Parser_Result(strResData, ref strMsg);
            // Only a result code of 0 leads on to reading the auth key into User.strAuthKey; if
            // that read fails the result becomes -1, and any other code is returned unchanged.
            if (nRes == 0)
            {
                if (!m_cXmlMgr.Parser_LoginData(strResData, ref strMsg, ref User.strAuthKey))
                    nRes = -1;
            }

            return nRes;
        }

        /// <summary>
        /// 로그아웃 (통신 실패시 -1)
        /// </summary>
        /// <param name="strAuthKey"></param>
        /// <param name="strUserID"></param>
        /// <param name="nAppCode"></param>
        /// <returns></returns>
        public int Logout(string strAuthKey, string strUserID, int nAppCode)
        {
            string strUrl = Comm.Interface.Base.strCalderen_Url + "/dataLoader/userLogout";
            string strContents = "fields=" + m_cXmlMgr.Make_UserLogout(strAuthKey, strUserID, nAppCode.ToString());
            string strResData = "";
            // The message buffer is local, so the reason for a failed logout is not passed to the
            // caller, only the code.
            string strMsg = "";
            if (!WebAgent.GetPostData(strUrl, strContents, ref strResData, ref strMsg))
            {
                return -1;
            }
            
            return m_cXmlMgr.Parser_Result(strResData, ref strMsg);
        }

        /// <summary>
        /// 프로그램 버전체크 (통신 실패시 -1, 그 외에는 결과 파싱값 리턴)
        /// </summary>
        /// <param name="strAuthKey"></param>
        /// <param name="strUserID"></param>
        /// <param name="nProductCode"></param>
        /// <param name="nAppCode"></param>
        /// <param name="strMsg"></param>
        /// <returns></returns>
        public int GetValidation(string strAuthKey, string strUserID, int nProductCode, int nAppCode, ref string strMsg)
        {
            
            string strUrl = Comm.Interface.Base.strCalderen_Url + "/dataLoader/validationInfo";
            string strContents = "fields=" + m_cXmlMgr.MakeXML_ValidationInfo(strAuthKey, strUserID, nProductCode.ToString(), nAppCode.ToString());
            string strResData = "";
            if (!WebAgent.GetPostData(strUrl, strContents, ref strResData, ref strMsg))
            {
                return -1;
            }

            // The parsed result code is returned as-is, and apart from strMsg this method writes
            // nothing back.
            return m_cXmlMgr.Parser_Result(strResData, ref strMsg);
        }

        /// <summary>
        /// 서비스 종료일 조회 (통신 실패시 -1)
        /// </summary>
        /// <param name="strAuthKey"></param>
        /// <param name="strUserID"></param>
        /// <param name="nProductCode"></param>
        /// <param name="nAppCode"></param>
        /// <param name="User"></param>
        /// <param name="strMsg"></param>
        public int GetServiceInfo(string strAuthKey, string strUserID, int nProductCode, int nAppCode, ref UserData User, ref string strMsg)
        {
            string strUrl = Comm.Interface.Base.strCalderen_Url + "/dataLoader/serviceInfo";
            string strContents = "fields=" + m_cXmlMgr.MakeXML_ServiceInfo(strAuthKey, strUserID, nProductCode.ToString(), nAppCode.ToString());
            string strResData = "";
            if (!WebAgent.GetPostData(strUrl, strContents, ref strResData, ref strMsg))
            {
                return -1;
            }

            // There is no separate Parser_Result call here: Parser_ServiceInfo's return value is
            // passed back, and it alone writes the end date into User.strServiceEnddate.
            return m_cXmlMgr.Parser_ServiceInfo(strResData, ref strMsg, ref User.strServiceEnddate);    
        }

        /// <summary>
        /// API서버 정보 가져오기 (통신 실패시 -1)
        /// </summary>
        /// <param name="strAuthKey"></param>
        /// <param name="nOpenAPIType"></param>
        /// <param name="strMsg"></param>
        /// <param name="strAPIKey"></param>
        /// <param name="strAPIAuthKey"></param>
        /// <param name="strCustomerID"></param>
        public int GetOpenAPIInfo(string strAuthKey, int nOpenAPIType, ref string strMsg, ref string strAPIKey, ref string strAPIAuthKey, ref string strCustomerID)
        {
            string strUrl = Comm.Interface.Base.strCalderen_Url + "/dataLoader/openAPIKeyInfo";
            string strContents = "fields=" + m_cXmlMgr.MakeXML_OpenAPIkeyInfo(strAuthKey, nOpenAPIType);
            
            string strResData = "";
            if (!WebAgent.GetPostData(strUrl, strContents, ref strResData, ref strMsg))
            {
                return -1;
            }
            // The three key values come back through the ref parameters filled by
            // Parser_OpenAPIKeyInfo; when the post fails they stay as the caller passed them.
            return m_cXmlMgr.Parser_OpenAPIKeyInfo(strResData, ref strMsg, ref strAPIKey, ref strAPIAuthKey, ref strCustomerID);
            
        }
            
    }
}
