/*
 * Appends text to log files in the application's base directory, creating a file on first use.
 * Each call opens the file, seeks to its end, writes, flushes and closes, so nothing stays open
 * between calls.
 */
using System;
using System.IO;

namespace BRAVOLIA.Common
{
    public class SaveErrorLog
    {

        public static void SaveLog(string StrContent)
        {
            // The file name comes from the current culture's short date. Slashes become dashes,
            // while cultures using other separators keep them, so a day's entries share one file.
            FileStream fileStream = new FileStream(AppDomain.CurrentDomain.BaseDirectory + DateTime.Now.ToShortDateString().Replace("/", "-") + "AppErrorLog.txt", FileMode.OpenOrCreate, FileAccess.Write);
            StreamWriter streamWriter = new StreamWriter(fileStream);
            // OpenOrCreate starts at position 0. Without this seek, new text would overwrite the
            // start of an existing log.
            streamWriter.BaseStream.Seek(0, SeekOrigin.End);
            // WriteLine plus the extra "\r\n" leaves a blank line between entries.
            streamWriter.WriteLine(StrContent + "      [" + DateTime.Now.ToString() + "]\r\n");
            streamWriter.Flush();
            streamWriter.Close();
            fileStream.Close();
        }

        public static void SaveLog(string StrContent, string FileName)
        {
            // The name carries the time to the minute, so calls in the same minute with the same
            // FileName share a file. No newline is added, so the caller supplies separators.
            FileStream fileStream = new FileStream(AppDomain.CurrentDomain.BaseDirectory + DateTime.Now.ToString("yyyyMMddHHmm") + FileName + ".txt", FileMode.OpenOrCreate, FileAccess.Write);
            StreamWriter streamWriter = new StreamWriter(fileStream);
            streamWriter.BaseStream.Seek(0, SeekOrigin.End);
            streamWriter.Write(StrContent);
            streamWriter.Flush();
            streamWriter.Close();
            fileStream.Close();
        }
    }
}
