/*
 * Appends timestamped lines to log.txt in the process's current working directory, but only when
 * that file already exists. Otherwise, and on any write error, the message is silently dropped.
 */
using System;
using System.IO;


namespace EvreNo.Helpers
{
    class Log
    {
        public static void Write(string message)
        {
            //test the file exists as have issues with it trying to write to an empty file
            //if not Start should create it
            if (File.Exists("log.txt"))
            {
                try
                {
                    
                    StreamWriter logfile = File.AppendText("log.txt");
                    // DateTime.Now.ToString writes local time in the current culture's format.
                    logfile.WriteLine(DateTime.Now.ToString() + ": " + message);
                    logfile.Close();
                }
                catch
                {
                    //nothing to do if unable to write
                }
            }
        }
    }
}
