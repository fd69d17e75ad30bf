/*
 * A small console demo of the Comm library. It takes a SQLite database file path as the first
 * argument and a text as the second. It drops and recreates a keyword table, inserts two rows, and
 * reads them back through the three select helpers. It then runs a statement that is meant to
 * fail, to show the error path. Last, it Base64-encodes the text through KS C 5601, and each step
 * is written both to the console and to the LogInfo log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Comm.Interface;
using Comm.log;
using Comm.Sqllite;

namespace Comm.Example
{
    /// <summary>
    /// Comm 라이브러리 예제: Example.exe DB파일 텍스트
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            LogInfo log = LogInfo.GetInstance();
            bool bResult = false;

            // The database path is set once on the static SqlliteCtrl, and every later call uses
            // that file.
            SqlliteCtrl.SetSqlliteDbFile(args[0]);
            // The table is dropped first so that each run starts empty and the two inserts do not
            // pile up across runs.
            SqlliteCtrl.TableControl("DROP TABLE IF EXISTS keyword", ref bResult);
            SqlliteCtrl.TableControl("CREATE TABLE keyword (word TEXT, title TEXT)", ref bResult);
            Console.WriteLine("TableControl: " + bResult);
            log.Info("TableControl: " + bResult);

            SqlliteCtrl.RecordControl("INSERT INTO keyword VALUES ('keyword', 'first')");
            SqlliteCtrl.RecordControl("INSERT INTO keyword VALUES ('combi', 'second')");
            log.Info("RecordControl: 2 rows");

            List<string> words = SqlliteCtrl.SelectRecord("SELECT word FROM keyword");
            Console.WriteLine("SelectRecord: " + string.Join(", ", words));
            string strTitle = "";
            // This overload returns the first column of every row, and it sets strTitle to the
            // title of the last row read, which is "second" here.
            words = SqlliteCtrl.SelectRecord("SELECT word, title FROM keyword", ref strTitle);
            Console.WriteLine("SelectRecord: " + string.Join(", ", words) + " (title: " + strTitle + ")");
            DataSet ds = SqlliteCtrl.SelectAdapter("SELECT word, title FROM keyword");
            Console.WriteLine("SelectAdapter: " + ds.Tables[0].Rows.Count + " rows");
            log.Debug("SelectRecord, SelectAdapter: " + ds.Tables[0].Rows.Count + " rows");

            // TableControl is given a query on a missing table on purpose, so bResult turns false
            // and GetMessageInfo returns the SQLite error text.
            SqlliteCtrl.TableControl("SELECT * FROM no_such_table", ref bResult);
            Console.WriteLine("TableControl: " + bResult + ", GetMessageInfo: " + SqlliteCtrl.GetMessageInfo());
            log.WARNING("GetMessageInfo: " + SqlliteCtrl.GetMessageInfo());

            string strHan = Base.Base64Encoding_Han(args[1]);
            Console.WriteLine("Base64Encoding_Han: " + strHan);
            log.Info("Base64Encoding_Han: " + strHan);
            // The log is closed only after its last line has been written.
            log.Close();
        }
    }
}
