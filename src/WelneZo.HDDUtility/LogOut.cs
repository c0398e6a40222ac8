/*
 * Appends timestamped lines to a log file under the user's local application data folder, creating
 * the folder when it is missing. Each WriteLogFile call builds the path through GetLogFilePath and
 * holds a shared static lock, so threads in this process write one line at a time.
 */
using System;
using System.IO;

namespace WelneZo.HDDUtility
{
    /// <summary>
    /// ログファイルに出力する
    /// </summary>
    static class LogOut
    {
        /// <summary>
        /// 0003190: リリース版でもログ出力できるように変更
        /// </summary>
        /// <param name="writeString">output string</param>
        public static void WriteLogFile(string writeString)
        {
            lock (outputLogLockObject)
            {
                // 0003338: HDDUtility_UI does not delete log
                string logFilePath = GetLogFilePath();
                string logDirPath = Path.GetDirectoryName(logFilePath);

                // The folder must exist before the StreamWriter opens the file, or opening it
                // throws.
                if (!Directory.Exists(logDirPath))
                {
                    Directory.CreateDirectory(logDirPath);
                }
                // The true argument appends to the file; the file is opened and closed for every
                // line.
                using (StreamWriter writer = new StreamWriter(logFilePath, true))
                {
                    writer.WriteLine(DateTime.Now + "\t" + writeString);
                }
            }
        }

        /// <summary>
        /// ログファイルのフルパスを取得し、返します。
        /// </summary>
        /// <returns>ログファイルのフルパス</returns>
        private static string GetLogFilePath()
        {
            //  0003648: 情報収集にLFPHDDUtilLog.txtを含める
            return Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.LocalApplicationData ), @"MIVOLIX\LFP HDD Utility", @"LFPHDDUtilLog.txt");
        }

        private static object outputLogLockObject = new Object();
    }
}
