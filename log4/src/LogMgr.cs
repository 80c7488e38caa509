/*
 * Loads log4net settings from LogConfig.txt in the application base directory and forwards info
 * messages to one shared logger. The static logger is set in the constructor, which Instance runs
 * at type initialization, so Instance can call Info straight away.
 */
using System;
using log4net;
using System.IO;

namespace log4
{
    public class LogMgr
    {
        private static ILog logger;
        public static readonly LogMgr Instance = new LogMgr();
        public LogMgr()
        {
            string currentLocation = AppDomain.CurrentDomain.BaseDirectory;
            string path = Path.Combine(currentLocation, "LogConfig.txt");
            FileInfo configFile = new FileInfo(path);
            log4net.Config.XmlConfigurator.ConfigureAndWatch(configFile);
            // DeclaringType here resolves to LogMgr, so the logger is named log4.LogMgr.
            logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        }
        public void Info(string message)
        {
            logger.Info(DealLog(message));
        }
        private string DealLog(String log){ 
            return log;
        }
    }
}
