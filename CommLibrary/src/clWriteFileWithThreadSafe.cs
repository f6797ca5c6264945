/*
 * Appends text to a file under one static reader-writer lock shared by both methods, so calls from
 * different threads in this process take turns writing. The first method writes UTF-8 and ends the
 * text with a newline, and the second writes in Encoding.Default with no newline.
 */
using System.Text;
using System.Threading;
using System.IO;

namespace CommLibrary
{
    public static class clWriteFileWithThreadSafe
    {



        private static System.Threading.ReaderWriterLock _readWriteLock = new ReaderWriterLock();

        /// <summary>
        /// 写文件时线程保护
        /// </summary>
        /// <param name="text"></param>
        /// <param name="path"></param>
        public static void doWriteToFileThreadSafe(string text, string path)
        {
            // A timeout of -1 waits indefinitely for the lock.
            _readWriteLock.AcquireWriterLock(-1);
            try
            {
                // Append mode creates the file if it is missing, and a UTF-8 byte-order mark is
                // written only when the file starts empty.
                using (StreamWriter log = new StreamWriter(path, true, Encoding.UTF8))
                {
                    log.WriteLine(text);
                    log.Close();
                }
            }
            finally
            {
                _readWriteLock.ReleaseWriterLock();
            }
        }

        public static void doWriteToFileThreadSafeEx(string text, string path)
        {
            _readWriteLock.AcquireWriterLock(-1);
            try
            {
                // Encoding.Default is the system ANSI code page on .NET Framework and UTF-8 on
                // .NET Core.
                using (StreamWriter log = new StreamWriter(path, true,Encoding.Default))
                {
                    log.Write(text);
                    log.Close();
                }
            }
            finally
            {
                _readWriteLock.ReleaseWriterLock();
            }
        }


    }
}
