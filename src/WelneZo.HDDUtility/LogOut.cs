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
                string dirPath = GetLogFileDirPath();
                string logPath = Path.GetDirectoryName(dirPath);

                string outputString = null;

                if (!Directory.Exists(logPath))
                {
                    Directory.CreateDirectory(logPath);
                }
                using (StreamWriter fileName1 = new StreamWriter(dirPath, true))
                {
                    outputString = DateTime.Now + "\t" + writeString;
                    fileName1.WriteLine(outputString);
                }
            }
        }

        /// <summary>
        /// ログファイルのフルパスを取得し、返します。
        /// </summary>
        /// <returns>ログファイルのフルパス</returns>
        private static string GetLogFileDirPath()
        {
            //  0003648: 情報収集にLFPHDDUtilLog.txtを含める
            string dirPath = string.Empty;
            dirPath = Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.LocalApplicationData ), @"MIVOLIX\LFP HDD Utility", @"LFPHDDUtilLog.txt");
            return dirPath;
        }

        private static object outputLogLockObject = new Object();
    }
}
