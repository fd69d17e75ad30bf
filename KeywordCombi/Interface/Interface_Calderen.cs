/*
 * Calls the Calderen web service. Each method appends a table path to Base.strCalderen_Url, wraps
 * XML from the shared XmlManager in one common format string and posts it through
 * WebAgent.GetPostData. A failed post yields -1. Otherwise the method returns the code from an
 * XmlManager parser, where 0 means success. Login stores the returned auth key in User.strAuthKey,
 * and the other calls take an auth key argument together with user, product or app codes.
 */
using System.Text;
using Newtonsoft.Json.Linq;


namespace KeywordCombi.Interface
{
    public class Interface_Calderen
    {
        /// <summary>
        /// The same instance builds the request XML and parses the reply for every call.
        /// </summary>
        XmlManager m_cXmlMgr = new XmlManager();

        public Interface_Calderen()
        {
        }

        /// <summary>
        /// Returns 0 on success. Returns -1 on a failed post or an unreadable auth key, and
        /// otherwise returns the service's own result code. strMsg receives whatever message the
        /// failing step set.
        /// </summary>
        public int Login(string strUserID, string strUserPW, int nAppCode, ref UserData User, ref string strMsg)
        {
            int nRst = 0;

            string URL = Base.strCalderen_Url + Support.StringTable.GetString(3174);
            string strData = string.Format(Support.StringTable.GetString(3187), m_cXmlMgr.Make_UserLogin(strUserID, strUserPW, nAppCode.ToString()));

            string strResponse = "";
            if (WebAgent.GetPostData(URL, strData, ref strResponse, ref strMsg) == false)
            {
                nRst = -1;
                return nRst;
            }

            nRst = m_cXmlMgr.Parser_Result(strResponse, ref strMsg);

            // The auth key is parsed only when the result code is 0, so after any other code
            // User.strAuthKey keeps its previous value.
            if (nRst == 0)
            {
                if (m_cXmlMgr.Parser_LoginData(strResponse, ref strMsg, ref User.strAuthKey) == false)
                {
                    nRst = -1;
                }
            }
            return nRst;
        }

        /// <summary>
        /// strMsg is local here, so any error text from the post or the parser is discarded and
        /// only the code reaches the caller.
        /// </summary>
        public int Logout(string strAuthKey, string strUserID, int nAppCode)
        {
            string URL = Base.strCalderen_Url + Support.StringTable.GetString(3208);
            string strData = string.Format(Support.StringTable.GetString(3187), m_cXmlMgr.Make_UserLogout(strAuthKey, strUserID, nAppCode.ToString()));

            string strResponse = "";
            string strMsg = "";
            if (WebAgent.GetPostData(URL, strData, ref strResponse, ref strMsg) == false)
            {
                return -1;
            }

            return m_cXmlMgr.Parser_Result(strResponse, ref strMsg);
        }

        public int GetValidation(string strAuthKey, string strUserID, int nProductCode, int nAppCode, ref string strMsg)
        {
            string URL = Base.strCalderen_Url + Support.StringTable.GetString(3223);
            string strData = string.Format(Support.StringTable.GetString(3187), m_cXmlMgr.MakeXML_ValidationInfo(strAuthKey, strUserID, nProductCode.ToString(), nAppCode.ToString()));

            string strResponse = "";
            if (WebAgent.GetPostData(URL, strData, ref strResponse, ref strMsg) == false)
            {
                return -1;
            }

            return m_cXmlMgr.Parser_Result(strResponse, ref strMsg);
        }

        /// <summary>
        /// Unlike GetValidation, the result comes from Parser_ServiceInfo, which also writes the
        /// end date into User.strServiceEnddate.
        /// </summary>
        public int GetServiceInfo(string strAuthKey, string strUserID, int nProductCode, int nAppCode, ref UserData User, ref string strMsg)
        {
            string URL = Base.strCalderen_Url + Support.StringTable.GetString(3246);
            string strData = string.Format(Support.StringTable.GetString(3187), m_cXmlMgr.MakeXML_ServiceInfo(strAuthKey, strUserID, nProductCode.ToString(), nAppCode.ToString()));

            string strResponse = "";
            if (WebAgent.GetPostData(URL, strData, ref strResponse, ref strMsg) == false)
            {
                return -1;
            }

            return m_cXmlMgr.Parser_ServiceInfo(strResponse, ref strMsg, ref User.strServiceEnddate);
        }

        /// <summary>
        /// The three key and ID strings are passed only to Parser_OpenAPIKeyInfo, so when the post
        /// fails and -1 is returned they keep the caller's values.
        /// </summary>
        public int GetOpenAPIInfo(string strAuthKey, int nOpenAPIType, ref string strMsg, ref string strAPIKey, ref string strAPIAuthKey, ref string strCustomerID)
        {
            string URL = Base.strCalderen_Url + Support.StringTable.GetString(3271);
            string strData = string.Format(Support.StringTable.GetString(3187), m_cXmlMgr.MakeXML_OpenAPIkeyInfo(strAuthKey, nOpenAPIType));

            string strResponse = "";
            if (WebAgent.GetPostData(URL, strData, ref strResponse, ref strMsg) == false)
            {
                return -1;
            }

            return m_cXmlMgr.Parser_OpenAPIKeyInfo(strResponse, ref strMsg, ref strAPIKey, ref strAPIAuthKey, ref strCustomerID);
        }
    }   //class_Interface_Calderen
}
