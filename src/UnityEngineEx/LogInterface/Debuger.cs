/*
 * Routes log, warning and error messages to caller-supplied callbacks and also appends them to a
 * daily file, all through one shared instance. Init stores the callbacks, and SetLogFile turns
 * file output on and sets its folder. Each log method calls its callback only when LogEnable is
 * true, then passes a prefixed message to WriteLogFile, which writes only when file output is
 * enabled.
 */
using System;
using System.IO;

namespace UnityEngineEx.LogInterface
{
    public class Debuger
    {
        Action<string> _Log;
        Action<string> _LogWarning;
        Action<string> _LogError;

        bool _LogWriteFile = false;
        string _LogFilePath = null;
        /// <summary>
        /// The {0} is filled with the current date as yyyy-MM-dd, which gives one file per day.
        /// </summary>
        string _LogFileName = "Log_{0}.log";

        /// <summary>
        /// Serialises appends, so calls made at the same time through the shared instance don't
        /// write to the file at once.
        /// </summary>
        object mLockWriteFile;

        private static Debuger mInstance;
        public static Debuger Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new Debuger();
                }
                return mInstance;
            }
        }
        /// <summary>
        /// Defaults to false, so no callback runs until it is set; file output ignores it.
        /// </summary>
        public bool LogEnable { get; set; }
        Debuger()
        {
            mLockWriteFile = new object();
        }

        /// <summary>
        /// Leaving the warning or error callback null skips only the callback for that level; its
        /// messages still reach the file.
        /// </summary>
        public void Init(Action<string> LogFunc, Action<string> LogWarningFunc = null, Action<string> LogErrorFunc = null)
        {
            _Log = LogFunc;
            _LogWarning = LogWarningFunc;
            _LogError = LogErrorFunc;
        }

        public void SetLogFile(bool bEable, string logFilePath)
        {
            _LogWriteFile = bEable;
            _LogFilePath = logFilePath;
        }

        public void Log(string s)
        {
            if (_Log != null && LogEnable)
            {
                _Log(s);
            }

            WriteLogFile("Log:" + s);
        }

        public void LogWarning(string s)
        {
            if (_LogWarning != null && LogEnable)
            {
                _LogWarning(s);
            }
            WriteLogFile("Waring:" + s);
        }

        public void LogError(string s)
        {
            if (_LogError != null && LogEnable)
            {
                _LogError(s);
            }
            WriteLogFile("Error:" + s);
        }

        private void WriteLogFile(string s)
        {
            if (_LogWriteFile)
            {
                string filePath = string.Format(_LogFileName, DateTime.Now.ToString("yyyy-MM-dd"));
                // The folder is checked on every write and created if absent.
                if (!Directory.Exists(_LogFilePath))
                {
                    Directory.CreateDirectory(_LogFilePath);
                }

                filePath = Path.Combine(_LogFilePath, filePath);

                lock (mLockWriteFile)
                {
                    using (FileStream fs = new FileStream(filePath, FileMode.Append))
                    {
                        using (StreamWriter sw = new StreamWriter(fs))
                        {
                            // Each entry begins with a newline, so the file starts with an empty
                            // line and the last entry has no trailing newline.
                            s = Environment.NewLine + DateTime.Now.ToString("[yyyy-MM-dd HH:mm:ss]") + " " + s ;
                            sw.Write(s);
                            sw.Close();
                        }
                        fs.Close();
                    }
                }
            }
        }
    }
}
