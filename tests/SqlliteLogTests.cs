/*
 * Tests the SQLite helpers and the log file. Each test points the static SqlliteCtrl at a new,
 * not-yet-existing temp path, so tables start empty. It then checks that records round-trip, that
 * a failing statement reports through bResult or GetMessageInfo, and that each log level writes a
 * tagged line.
 */
using System;
using System.IO;
using System.Linq;
using Comm.log;
using Comm.Sqllite;
using Xunit;

namespace KeywordCombi.Tests
{
    public class SqlliteLogTests
    {
        /// <summary>
        /// xUnit calls this constructor before every test, so each test gets its own database path.
        /// </summary>
        public SqlliteLogTests()
        {
            string strDBFile = Path.GetTempFileName();
            // GetTempFileName creates an empty file, which is deleted so that SqlliteCtrl creates
            // the database itself at that path.
            File.Delete(strDBFile);
            SqlliteCtrl.SetSqlliteDbFile(strDBFile);
        }

        [Fact]
        public void TableRecordsAreStoredAndReadBack()
        {
            bool bResult = false;
            SqlliteCtrl.TableControl("CREATE TABLE keyword (word TEXT, title TEXT)", ref bResult);
            Assert.True(bResult);
            SqlliteCtrl.RecordControl("INSERT INTO keyword VALUES ('keyword', 'first')");
            SqlliteCtrl.RecordControl("INSERT INTO keyword VALUES ('combi', 'second')");

            Assert.Equal(new[] { "keyword", "combi" }, SqlliteCtrl.SelectRecord("SELECT word FROM keyword"));
            string strTitle = "";
            // The ref overload sets strTitle from the last row read, which is why it holds
            // "second".
            Assert.Equal(new[] { "keyword", "combi" }, SqlliteCtrl.SelectRecord("SELECT word, title FROM keyword", ref strTitle));
            Assert.Equal("second", strTitle);
            // SelectAdapter keeps insertion order, so row 0 is the first insert.
            Assert.Equal("first", SqlliteCtrl.SelectAdapter("SELECT word, title FROM keyword").Tables[0].Rows[0]["title"]);
        }

        [Fact]
        public void FailingStatementSetsResultAndMessage()
        {
            // bResult starts as true so the assert shows that the failure set it to false.
            bool bResult = true;
            SqlliteCtrl.TableControl("SELECT * FROM no_such_table", ref bResult);
            Assert.False(bResult);
            Assert.Contains("no such table", SqlliteCtrl.GetMessageInfo());
            // RecordControl reports no flag, so its failure is seen only through GetMessageInfo,
            // which now holds this newer error.
            SqlliteCtrl.RecordControl("INSERT INTO no_such_record VALUES (1)");
            Assert.Contains("no such table: no_such_record", SqlliteCtrl.GetMessageInfo());
        }

        [Fact]
        public void LogLinesReachTheLogFile()
        {
            // A unique mark picks out this run's lines among any older log files.
            string strMark = Guid.NewGuid().ToString();
            LogInfo log = LogInfo.GetInstance();
            log.Info("info " + strMark);
            log.Error("error " + strMark);
            log.Debug("debug " + strMark);
            log.WARNING("warning " + strMark);
            log.Close();

            // The files in the log directory under the base directory are all read and
            // concatenated, and only after Close.
            string strLog = string.Concat(Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory + "log").Select(File.ReadAllText));
            Assert.Matches("【Type】INFO .*【message】info " + strMark, strLog);
            Assert.Matches("【Type】ERROR .*【message】error " + strMark, strLog);
            Assert.Matches("【Type】DEBUG .*【message】debug " + strMark, strLog);
            // WARNING writes its type as WARN.
            Assert.Matches("【Type】WARN .*【message】warning " + strMark, strLog);
        }
    }
}
