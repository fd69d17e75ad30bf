/*
 * Main window that gates keyword search behind a server sign-in and a licence check. The login
 * click signs in, then checks validation and service info in that order, and enables search only
 * when all three return 0. The search click sends the escaped keyword to RemoteApiClient and lists
 * the results. On close, a session that got an auth key is signed out.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using KeywordCombi.Interface;
using KeywordCombi.Support;

namespace KeywordCombi
{
    /// <summary>
    /// 메인 창: 로그인, 서비스 확인, 연관 키워드 조회
    /// </summary>
    public class Form1 : Form
    {
        /// <summary>
        /// Codes sent with every server call to identify this application and product.
        /// </summary>
        const int APP_CODE = 1;
        const int PRODUCT_CODE = 1;

        /// <summary>
        /// A single interface object is reused for sign-in, licence calls and sign-out.
        /// </summary>
        Comm.Interface.Interface_Calderen m_cInterface = new Comm.Interface.Interface_Calderen();
        /// <summary>
        /// Holds the signed-in user's ID, auth key and service end date across the handlers.
        /// </summary>
        internal UserData m_User = new UserData();

        internal TextBox txtUserID = new TextBox();
        internal TextBox txtUserPW = new TextBox();
        internal Button btnLogin = new Button();
        internal Label lblServiceEnddate = new Label();
        internal TextBox txtKeyword = new TextBox();
        internal Button btnSearch = new Button();
        internal ListBox lstKeyword = new ListBox();

        public Form1()
        {
            Text = "KeywordCombi";
            ClientSize = new Size(320, 300);
            txtUserID.SetBounds(10, 10, 100, 20);
            txtUserPW.SetBounds(115, 10, 100, 20);
            txtUserPW.PasswordChar = '*';
            btnLogin.SetBounds(220, 9, 90, 23);
            btnLogin.Text = "Login";
            lblServiceEnddate.SetBounds(10, 40, 300, 20);
            txtKeyword.SetBounds(10, 65, 205, 20);
            btnSearch.SetBounds(220, 64, 90, 23);
            btnSearch.Text = "Search";
            lstKeyword.SetBounds(10, 95, 300, 195);
            // Search stays off until the licence check passes in btnLogin_Click.
            txtKeyword.Enabled = btnSearch.Enabled = false;
            Controls.AddRange(new Control[] { txtUserID, txtUserPW, btnLogin, lblServiceEnddate, txtKeyword, btnSearch, lstKeyword });

            btnLogin.Click += new EventHandler(btnLogin_Click);
            btnSearch.Click += new EventHandler(btnSearch_Click);
            FormClosed += new FormClosedEventHandler(Form1_FormClosed);
        }

        /// <summary>
        /// 로그인 후 서비스 확인(GetValidation, GetServiceInfo)이 통과해야 키워드 조회가 켜진다.
        /// </summary>
        void btnLogin_Click(object sender, EventArgs e)
        {
            string strMsg = "";
            m_User.strUserID = txtUserID.Text;
            m_User.strUserPW = txtUserPW.Text;
            // A nonzero return means the sign-in failed, and strMsg then holds the text to show.
            if (m_cInterface.Login(m_User.strUserID, m_User.strUserPW, APP_CODE, ref m_User, ref strMsg) != 0)
            {
                Comm.MsgBox.MsgBox.Show(this, strMsg, Text, MessageBoxIcon.Error);
                return;
            }
            // Login is disabled as soon as sign-in succeeds, even if the licence check below
            // fails, so a second sign-in cannot start in the same window.
            btnLogin.Enabled = false;

            // The || short-circuits, so GetServiceInfo runs only when GetValidation returned 0,
            // and strMsg holds whichever call failed.
            if (m_cInterface.GetValidation(m_User.strAuthKey, m_User.strUserID, PRODUCT_CODE, APP_CODE, ref strMsg) != 0
                || m_cInterface.GetServiceInfo(m_User.strAuthKey, m_User.strUserID, PRODUCT_CODE, APP_CODE, ref m_User, ref strMsg) != 0)
            {
                Comm.MsgBox.MsgBox.Show(this, strMsg, Text, MessageBoxIcon.Warning);
                return;
            }
            // Only reached when all three calls returned 0.
            lblServiceEnddate.Text = m_User.strServiceEnddate;
            txtKeyword.Enabled = btnSearch.Enabled = true;
        }

        void btnSearch_Click(object sender, EventArgs e)
        {
            List<string> items = new List<string>();
            string strMsg = "";
            // The client is disposed after the single fetch, even when the fetch fails.
            using (RemoteApiClient client = new RemoteApiClient())
            {
                // The keyword is percent-escaped before it is passed on, so spaces and Hangul
                // travel as escaped bytes.
                if (!client.TryFetchItems(Uri.EscapeDataString(txtKeyword.Text), ref items, ref strMsg))
                {
                    Comm.MsgBox.MsgBox.Show(this, strMsg, Text, MessageBoxIcon.Error);
                    return;
                }
            }
            // The list is replaced only after a successful fetch; on failure the earlier results
            // stay shown.
            lstKeyword.Items.Clear();
            lstKeyword.Items.AddRange(items.ToArray());
        }

        void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Sign-out is skipped when no auth key was ever issued, for example after a refused
            // login.
            if (m_User.strAuthKey != "")
                m_cInterface.Logout(m_User.strAuthKey, m_User.strUserID, APP_CODE);
        }
    }
}
