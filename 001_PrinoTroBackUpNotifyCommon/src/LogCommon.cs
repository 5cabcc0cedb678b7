/*
 * Appends lines to, reads and empties one text log in the Log folder under the application's base
 * directory, all behind one static lock. Each call opens the shared static stream, uses it and
 * closes it, so no handle is held between calls. Read caches the whole text, and Write and Clear
 * reset that cache so the next Read goes back to disk.
 */
using System;
using System.IO;

namespace PrinoTro.BackUp.Notify.Common
{
    public class LogCommon
    {
        private static FileStream filestream;
        private static string LogStr = null;
        /// <summary>
        /// The path is fixed once per process, and nothing here creates the Log folder.
        /// </summary>
        private static readonly string logFilePath = System.AppDomain.CurrentDomain.BaseDirectory + "\\Log\\Log.txt";

        private static bool open()
        {
            // If the file is missing, Write returns false, Read returns empty and Clear does
            // nothing, because the file is never created.
            if (!File.Exists(logFilePath))
                return false;
            else
            {
                filestream = new FileStream(logFilePath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                return true;
            }
        }

        private static void close()
        {
            if (filestream != null)
            {
                filestream.Close();
            }
        }

        /// <summary>
        /// Static instance used only as the lock object for Read, Write and Clear.
        /// </summary>
        private static LogCommon locm = new LogCommon();

        public static string Read()
        {
            lock (locm)
            {
                // A cached text is returned without touching the file, but an empty log is read
                // again on every call because empty counts as not cached.
                if (string.IsNullOrEmpty(LogStr))
                {
                    if (!open()) return string.Empty;
                    string s = string.Empty;
                    StreamReader sr = new StreamReader(filestream);
                    try
                    {
                        s = sr.ReadToEnd();


                    }
                    catch (Exception)
                    {
                        // A read failure yields an empty string, which is cached but still treated
                        // as uncached next time.
                        s = string.Empty;
                    }
                    finally
                    {

                        sr.Close();
                        close();
                    }
                    LogStr = s;
                }
                return LogStr;
               
            }
        }
        public static bool Write(string str)
        {
            lock (locm)
            {
                bool isSuccess = false;
                if (!string.IsNullOrEmpty(str))
                {
                    if (!open())
                        return false;
                    StreamWriter sw = new StreamWriter(filestream);
                    try
                    {


                        // The stream opens at position 0, so seeking to the end makes the line
                        // append instead of overwriting the start of the log.
                        sw.BaseStream.Seek(0, SeekOrigin.End);
                        sw.WriteLine(str);
                        isSuccess = true;
                        
                    }
                    catch (Exception)
                    {
                        isSuccess = false;
                    }
                    finally
                    {
                        sw.Flush();
                        sw.Close();



                        close();
                    }
                    // Drops the cache so the next Read includes this line.
                    LogStr = null;
                    return isSuccess;
                
                }
                // Null or empty input writes nothing and returns false.
                return isSuccess;
            }
        }
        public static void Clear()
        {
            // Under the same lock as Read and Write, so a watcher's Write never meets the shared
            // stream half replaced or closed.
            lock (locm)
            {
                if (!open())
                    return;
                try
                {
                    // Truncates in place and keeps the file, so later Writes still find it.
                    filestream.SetLength(0);
                    LogStr = null;

                }
                catch (Exception)
                {

                }
                finally
                {
                    close();
                }
            }
        }
    }
}
