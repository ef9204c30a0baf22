using System;
using  System.Diagnostics.CodeAnalysis;
using  System.Diagnostics.Contracts;
using  System.IO;                   // for LogMsg()
using  System.Runtime.CompilerServices;
using System.Threading;

namespace PelviZa
{
    /// <summary>
    /// Methods that are helpful in figuring out which file caused a Design By
    /// Contract Violation.
    /// Use this when constructing exception messsages in Behaviors
    /// and other DBC code.
    /// example: throw new PreconditionException(
    ///           string.Format("@invalid val Val = {0} {1}",Val, F.L() )); 
    /// Note: I would also suggest the use of Exception rather than PreconditionException
    /// you should be more specific if there is a logical issue. 
    /// </summary>
    public static class F
    {
        [SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "We want the ContractUles to use the correct F.L values.")]
        public static FileLine L([CallerFilePath] string file = "", [CallerLineNumber] int line = 0)
        {
            // again, note that when we look at file computed this way, we will probably see the T4
            // version, not the
            // .cs version of the actual triggering file, so interpret appropriately.  
            while (@file.IndexOf(@"\") >= 0)
                @file = @file.Substring(@file.IndexOf(@"\") + 1); 
            return new FileLine(string.Format("{0}:{1}", file, line));

        }
    }

    /// <summary>
    /// The file:line that F.L() gives, a type of its own so that Msg tells it from a format.
    /// </summary>
    public struct FileLine
    {
        readonly string _text;
        public FileLine(string text) { _text = text; }
        public override string ToString() { return _text; }
    }

    /// <summary>
    /// Methods that are helpful in analyzing the behavior of robots and other complex device software by putting messages in a timed
    /// log file.  Your code will work faster if you comment out calls to Msg(), but they can be helpful in understanding critical 
    /// times in code execution.
    /// </summary>
    public static  class Log
    {
        /// <summary>
        /// Log and any logging gets sent to  make sure this is set.
        /// </summary>
        static string s_LogFileName = "";

        /// <summary>
        /// for journalling code performance.
        /// </summary>
        static Int64 s_LastNowInMSecs = 0;

        /// <summary>
        /// for journalling code performance.
        /// </summary>
        static Int64 s_AppStartTime = 0;

        /// <summary>
        /// As a static method, Init is called from someplace like Main() with a Pathname
        /// and a prefix.  The Pathname should probably be absolute , the prefix is normally
        /// a basename.   
        /// If the path leads to a nonexistent directory, that directory and parents are created.
        /// If the file already exists, it will be appended to, not erased. 
        /// Logging only happens once Init() has been called and Enabled is set.
        /// </summary>
        public static void Init(string i_LogFilePath, string title)
        {
            i_LogFilePath = StringX.CheckAndAppendTrailingSlash(i_LogFilePath );
            Directory.CreateDirectory(i_LogFilePath);
            s_LogFileName = i_LogFilePath + title + Environment.UserName + DateTime.Now.ToString("yMMdd") + ".log";

            s_Initialized = true;
        }


        /// <summary>
        /// Msg() 
        /// static declarations are inherently thread safe, so thread safety is not really an issue in the 
        /// declaration of variables or in the handling of the needed variables. 
        /// 
        /// Writes the given file:line, the time, the elapsed and delta times, then builds a C# style message.
        /// </summary>
        /// <param name="format"></param>
        /// <param name="parms"></param>
        public static void Msg(string format, params object[] parms) { Msg(new FileLine(""), format, parms); }

        public static void Msg(FileLine i_FileLine, string format  , params object[] parms)
        {
            if (!Enabled) return; 
            s_LogSemaphore.WaitOne();
            try
            {
                var nowString = DateTime.Now.ToString("yy-MM-dd HH:mm:ss");
                Int64 nowInMSecs = DateTime.Now.Ticks / 10000;
                Int64 lastInMSecs = nowInMSecs - s_LastNowInMSecs;
                if (s_AppStartTime == 0)
                {
                    s_AppStartTime = nowInMSecs;
                    File.AppendAllText(s_LogFileName, "===========================Filename:Line ==Date== ==Time== "+
                                                               "ElapsedSecs  DeltaT ====Message====" + "\n" );
                }
                if (s_LastNowInMSecs == 0)   lastInMSecs = 0;
                s_LastNowInMSecs = nowInMSecs;
                nowInMSecs = nowInMSecs - s_AppStartTime;


                var logString = string.Format(format, parms);
                // I find that it is useful just to note the elapsed time because I can get the diffs afterwards between events.
                logString = string.Format("{0, 40} {1} {2,11:F3} {3,7:F3} {4}" + "\n", i_FileLine, nowString, nowInMSecs / 1000.0, lastInMSecs / 1000.0, logString);
                File.AppendAllText(s_LogFileName, logString);
            }
            finally
            {
                s_LogSemaphore.Set();
            }
        }
        readonly static EventWaitHandle s_LogSemaphore = new AutoResetEvent(true);

        static bool s_Initialized = false;
        static bool s_Enabled = false;
        public static bool Enabled { get { return s_Enabled; } set { if (s_Initialized) s_Enabled = value; } }
    }
}
