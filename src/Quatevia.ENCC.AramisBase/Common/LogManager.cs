/*
 * Static wrapper over three named log4net loggers for traces, errors and queries. The static
 * constructor makes a log folder under the user's application data and clears its old files. It
 * then loads the XML configuration and points each rolling file appender at a year and month
 * subfolder, with a fixed file name chosen by appender name. The three methods each pass a message
 * to one logger at a fixed level.
 */
using System;
using System.Configuration;
using System.IO;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Core;

namespace Quatevia.ENCC.AramisBase.Common
{
    public class LogManager
    {
        private static readonly ILog traceLogger = log4net.LogManager.GetLogger("traceLogger");
        private static readonly ILog errorLogger = log4net.LogManager.GetLogger("errorLogger");
        private static readonly ILog queryLogger = log4net.LogManager.GetLogger("queryLogger");

        static LogManager()
        {
            try
            {
                // Plain concatenation: the REP_LOG setting must supply its own leading and
                // trailing separators, because the year folder is appended directly after it.
                string repertoireLogfiles = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + ConfigurationManager.AppSettings["REP_LOG"];
                if (!Directory.Exists(repertoireLogfiles))
                {
                    Directory.CreateDirectory(repertoireLogfiles);
                }
                else
                {
                    // efface le fichier de trace au démarrage
                    String[] files = Directory.GetFiles(repertoireLogfiles);
                    // Only files directly in this folder are deleted; the year and month
                    // subfolders and the files inside them stay.
                    foreach (string file in files)
                        File.Delete(file);
                }

                DateTime dateFichierTrace = DateTime.Now;
                // Adds the year folder and a zero-padded month folder, so month 3 becomes \03\.
                repertoireLogfiles = repertoireLogfiles + dateFichierTrace.Year + "\\" + dateFichierTrace.Month.ToString("00") + "\\";
                if (!Directory.Exists(repertoireLogfiles))
                {
                    Directory.CreateDirectory(repertoireLogfiles);
                }

                {
                    // Gestion des messages de traces
                    XmlConfigurator.Configure();
                    // Must come after Configure, so that the appenders declared in the
                    // configuration exist. Every appender of the shared repository is retargeted,
                    // not only those of traceLogger.
                    IAppender[] Appenders = ((ILoggerWrapper)traceLogger).Logger.Repository.GetAppenders();

                    foreach (IAppender appender in Appenders)
                    {
                        RollingFileAppender appenderFichier = (RollingFileAppender)appender;
                        string nomFichierTrace = "";
                        // Any other appender name leaves the file name empty, so File becomes the
                        // folder path itself.
                        if (appenderFichier.Name == "traceAppender")
                        {
                            nomFichierTrace = "log-trace.txt";
                        }
                        else if (appenderFichier.Name == "errorAppender")
                        {
                            nomFichierTrace = "log-error.txt";
                        }
                        else if (appenderFichier.Name == "queryAppender")
                        {
                            nomFichierTrace = "log-query.txt";
                        }
                        appenderFichier.File = repertoireLogfiles + nomFichierTrace;
                        // Needed for the new File value to take effect and for the file to be
                        // opened at that path.
                        appenderFichier.ActivateOptions();
                    }
                }
            }
            catch (Exception)
            {
                new Exception();
            }
        }

        public static void trace(String message)
        {
            traceLogger.Debug(message);
        }

        public static void fatal(String message)
        {
            errorLogger.Fatal(message);
        }

        public static void query(String query)
        {
            queryLogger.Info(query);
        }
    }
}
