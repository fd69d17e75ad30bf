/*
 * Runs SQLite statements against one database file whose path is kept in static state, so
 * SetSqlliteDbFile must be called before any query. Each query method opens its own connection
 * from "Data Source=" plus that path and closes it when done, and no connection or transaction is
 * shared between calls. The query methods catch every exception and store its message, which
 * GetMessageInfo returns, so callers learn of failures from TableControl's flag, from an empty or
 * short result, or by reading that message.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;

namespace Comm.Sqllite
{
    /// <summary>
    /// Sqllite DB관리 담당 Class
    /// </summary>
    public class SqlliteCtrl 
    {   
        /// <summary>
        /// DB File경로
        /// </summary>
        private static string m_strDBFile = string.Empty;
        /// <summary>
        /// Holds the message of the most recent failure; it is never cleared, so it can still show
        /// an old error after later calls succeed.
        /// </summary>
        private static string m_strError = string.Empty;

        public static void SetSqlliteDbFile(string strDBFile)
        {
            m_strDBFile = strDBFile;
        }

        public static string GetMessageInfo()
        {
            return m_strError;            
        }
        
        /// <summary>
        /// Table Query 컨트롤 합니다.
        /// </summary>
        /// <param name="str쿼리"></param>
        /// <param name="bResult"></param>
        public static void TableControl(string str쿼리, ref bool bResult)
        {   
            try
            {   
                // bResult ends true only if the statement ran without an exception; on failure it
                // is set false and the message is stored.
                using (SQLiteConnection sqlCon = new SQLiteConnection("Data Source=" + m_strDBFile))
                {                
                    sqlCon.Open();
                    using (SQLiteCommand cmd = sqlCon.CreateCommand())
                    {
                        cmd.CommandText = str쿼리;
                        cmd.ExecuteNonQuery();
                    }
                    sqlCon.Close();
                    sqlCon.Dispose();
                    bResult = true;
                }
            }
            catch (Exception e)
            {
                bResult = false;
                m_strError = e.Message;
            }
        }
        
        /// <summary>
        /// 주어진 Query의 Search결과 Data Query 리턴
        /// </summary>
        /// <param name="str쿼리"></param>
        /// <returns></returns>
        public static List<string> SelectRecord(string str쿼리)
        {
            List<string> arrOutput = new List<string>();
            try
            {   
                using (SQLiteConnection sqlCon = new SQLiteConnection("Data Source=" + m_strDBFile))
                {   
                    sqlCon.Open();
                    using (SQLiteCommand cmd = sqlCon.CreateCommand())
                    {
                        cmd.CommandText = str쿼리;

                        using (SQLiteDataReader sqlReader = cmd.ExecuteReader())
                        {
                            while (sqlReader.Read())
                            {
                                // Only the first column of each row is kept, converted with
                                // ToString, so a NULL becomes an empty string; if reading fails
                                // partway, the rows read so far are still returned.
                                arrOutput.Add(sqlReader[0].ToString());
                            }
                        }
                    }     
                    sqlCon.Close();
                    sqlCon.Dispose();
                }
            }
            catch (Exception e)
            {
                m_strError = e.Message;
            }
            return arrOutput;
        }
        
       /// <summary>
        /// 주어진 Query의 Search결과 Data Query 리턴
        /// </summary>
        /// <param name="str쿼리"></param>
        /// <returns></returns>
        public static List<string> SelectRecord(string str쿼리, ref string SearchTitle)
        {
            List<string> arrOutput = new List<string>();
            try
            {   
                using (SQLiteConnection sqlCon = new SQLiteConnection("Data Source=" + m_strDBFile))
                {   
                    sqlCon.Open();
                    using (SQLiteCommand cmd = sqlCon.CreateCommand())
                    {
                        cmd.CommandText = str쿼리;

                        using (SQLiteDataReader sqlReader = cmd.ExecuteReader())
                        {
                            while (sqlReader.Read())
                            {
                                arrOutput.Add(sqlReader[0].ToString());
                                // SearchTitle is overwritten on every row, so it ends with the
                                // second column of the last row and is left untouched when no row
                                // comes back. A query with only one column throws here on the
                                // first row, leaving the list with just that row's value.
                                SearchTitle = sqlReader[1].ToString();
                            }
                        }
                    }     
                    sqlCon.Close();
                    sqlCon.Dispose();
                }
            }
            catch (Exception e)
            {
                m_strError = e.Message;
            }
            return arrOutput;
        }
        
        /// <summary>
        /// 주어진 Query의 Search결과 DataAdapter 리턴
        /// </summary>
        /// <param name="str쿼리"></param>
        /// <returns></returns>
        public static System.Data.DataSet SelectAdapter(String str쿼리)
        {
            string strConnection = "Data Source=" + m_strDBFile;
            System.Data.DataSet out_ds = new System.Data.DataSet();

            try
            {   
                // The adapter opens and closes its own connection from the string, so no
                // SQLiteConnection is created in this method.
                using (SQLiteDataAdapter sqlAdapter = new SQLiteDataAdapter(str쿼리, strConnection))
                {
                    // Reset clears any tables and schema before Fill; on failure the returned
                    // DataSet is empty or holds whatever Fill loaded before the error.
                    out_ds.Reset();   
                    
                    sqlAdapter.Fill(out_ds);
                }
            }
            catch (Exception e)
            {
                m_strError = e.Message;
            }
            
            return out_ds;
        }
        
        /// <summary>
        /// Insert or Update 컨트롤
        /// </summary>
        /// <param name="str쿼리"></param>
        public static void RecordControl(string str쿼리)
        {
            try
            {   
                using (SQLiteConnection sqlCon = new SQLiteConnection("Data Source=" + m_strDBFile))
                {   
                    sqlCon.Open();
                    using (SQLiteCommand cmd = sqlCon.CreateCommand())
                    {                  
                        cmd.CommandText = str쿼리;
                        // Unlike TableControl this gives no success flag, so a caller can only
                        // detect a failure through GetMessageInfo.
                        cmd.ExecuteNonQuery();
                    }
                    
                    sqlCon.Close();
                    sqlCon.Dispose();
                    
                }
            }
            catch (Exception e)
            {
                m_strError = e.Message;
            }
        }
    }
}
