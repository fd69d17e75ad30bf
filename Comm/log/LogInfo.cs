/*
 * Wraps one log4net logger behind a lazily created singleton whose constructor configures log4net
 * in code. It attaches a daily rolling file appender to the root logger and sets the root level to
 * All, so the named logger used by Info, Error, Debug and WARNING inherits that appender and every
 * level is written. Close shuts log4net down for the whole process.
 */
using System;
using log4net;
using log4net.Appender;
using log4net.Core;
using log4net.Layout;
using log4net.Repository.Hierarchy;

namespace Comm.log
{
    /// <summary>
    /// 로그 담당 Class
    /// </summary>
    public class LogInfo
    {
        /// <summary>
        /// Log Singleton Instance
        /// </summary>
        private static LogInfo _singleton;

        /// <summary>
        /// Log Instance
        /// </summary>
        protected ILog _logger;

        /// <summary>
        /// 싱글톤 생성
        /// </summary>
        private LogInfo()
        {
            string PATH = AppDomain.CurrentDomain.BaseDirectory + @"log\";
            Hierarchy hierarchy = (Hierarchy)LogManager.GetRepository();
            hierarchy.Configured = true;

            RollingFileAppender roller = new RollingFileAppender();

            roller.Name = "MainFileForm";
            roller.File = PATH;
            roller.AppendToFile = true;
            roller.StaticLogFileName = false;
            roller.CountDirection = 1;
            roller.RollingStyle = RollingFileAppender.RollingMode.Date;
            // MinimalLock opens the file only for each write, so other processes can open it
            // between writes.
            roller.LockingModel = new FileAppender.MinimalLock();
            // With StaticLogFileName false, the file name is the folder in File followed by this
            // pattern, so entries go to log\SubTitle.<yyyyMMdd>.log under the application
            // directory and a new file starts each day.
            roller.DatePattern = "'SubTitle.'yyyyMMdd'.log'";

            PatternLayout patternLayout = new PatternLayout("【Time】%date  【Thread】%thread  【Type】%-5level  【class】%logger  【Method】%method  【message】%message%newline");
            roller.Layout = patternLayout;

            hierarchy.Root.AddAppender(roller);
            // ActivateOptions applies the properties set above, so it must run after they are all
            // assigned.
            roller.ActivateOptions();
            hierarchy.Root.Level = Level.All;

            // This logger has no appender of its own and writes through the root appender added
            // above.
            _logger = LogManager.GetLogger("MainFileForm");
        }

        /// <summary>
        /// 로그 싱글톤 인스턴스 반환
        /// </summary>
        private static LogInfo Singleton
        {
            get { return _singleton; }
            set { _singleton = value; }
        }

        /// <summary>
        /// 로그 싱글톤 인스턴스 반환
        /// </summary>
        /// <returns></returns>
        public static LogInfo GetInstance()
        {
            // The first call builds and configures the instance and later calls reuse it, so the
            // appender is added only once.
            if (Singleton == null)
            {
                Singleton = new LogInfo();
            }
            return Singleton;
        }



        /// <summary>
        /// 로그 종료
        /// </summary>
        public void Close()
        {
            LogManager.Shutdown();
        }

        /// <summary>
        /// 로그 Info
        /// </summary>
       public void Info(string msg)
        {
            if (_logger.IsInfoEnabled)
                _logger.Info(msg);
        }

        /// <summary>
        /// 로그 Error
        /// </summary>
        public void Error(string msg)
        {
            if (_logger.IsErrorEnabled)
                _logger.Error(msg);
        }

        /// <summary>
        /// 로그 Debug
        /// </summary>
        public void Debug(string msg)
        {
            if (_logger.IsDebugEnabled)
                _logger.Debug(msg);
        }

        /// <summary>
        /// 로그 WARNING
        /// </summary>
        public void WARNING(string msg)
        {
            if (_logger.IsWarnEnabled)
                _logger.Warn(msg);
        }
    }
}
