using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace PelviZa
{
    public static class Util
    {
        [DebuggerHidden, Conditional("DEBUG")]
        public static void Break()
        {
            if (System.Diagnostics.Debugger.IsAttached) Debugger.Break();
        }
        
        public static Point Parse(string s)
        {
            Point p = new Point();
            s = s.TrimStart('X', '=', '{');
            p.X = int.Parse(s.Substring(0, s.IndexOf(',')));
            s = s.Substring(s.IndexOf('=') + 1);
            s = s.TrimEnd('}');
            p.Y = int.Parse(s);

            return p;
        }

        public static bool IsOnScreen(Point i_Point)
        {
            foreach (var screen in Screen.AllScreens)
            {
                if (screen.WorkingArea.Contains(i_Point)) return true;
            }
            return false;
        }

        /// <summary>
        /// Checks if a number is within an inclusive range 
        /// </summary>
        /// <typeparam name="T">Supports IComparable so numbers can be compared for the in-range check</typeparam>
        /// <param name="n">value we are examining </param>
        /// <param name="limit1">one limit of the interval</param>
        /// <param name="limit2">the second limit of the internal</param>
        /// <returns></returns>
        public static bool InRange<T>(T n, T limit1, T limit2) where T : IComparable<T>
        {
            if (limit1.CompareTo(limit2) < 0)
                return (n.CompareTo(limit1) >= 0) && !(n.CompareTo(limit2) > 0);
            return (n.CompareTo(limit2) >= 0) && !(n.CompareTo(limit1) > 0);
        }

        /// <summary>
        /// Forces a given number into a range of values 
        /// </summary>
        /// <typeparam name="T">IComparable supported type</typeparam>
        /// <param name="n">value we are attempting to force into a range</param>
        /// <param name="limit1">first limit</param>
        /// <param name="limit2">second limit</param>
        /// <returns></returns>
        public static T ForceInRange<T>(T n, T limit1, T limit2) where T : IComparable<T>
        {
            if (limit1.CompareTo(limit2) < 0)
                return Min(Max(limit1, n), limit2);
            return Min(Max(limit2, n), limit1);
        }

        public static T Max< T > (T a, T b) where T : IComparable < T >
        {
            return (a.CompareTo(b) <= 0) ? b : a;
        }
        public static T Min <T> (T a, T b) where T : IComparable < T >
        {  
            return (a.CompareTo(b) >= 0) ? b : a; 
        }
        /// <summary>
        /// Checks if an integral datatype is odd
        /// </summary>
        /// <param name="val">values</param>
        /// <returns>true if value is odd, false if not</returns>
        public static bool IsOdd( Int64 val )
        {
            return (val & 1) != 0;
        }


        /// <summary>
        /// Checks if an Int64 datatype is even
        /// </summary>
        /// <param name="val">the value to be checked</param>
        /// <returns>true if value size is even, false if not</returns>
        public static bool IsEven( Int64 val )
        {
            return (val & 1) == 0;
        }

        /// <summary>
        /// Makes the given Byte a multiple of the first Byte
        /// used for coercing any byte value into the next highest multiple of a fixed value 
        /// </summary>
        /// <param name="i_Val"></param>
        /// <param name="i_Multiple"></param>
        /// <returns></returns>
        public static Int64 MakeMultipleOf(Byte i_Val, Int32 i_Multiple)
        {   return ((i_Val + i_Multiple - 1) / i_Multiple) * i_Multiple; }

        public static Int16 MakeMultipleOf( Int16 i_Val, Int32 i_Multiple)
        {   return (Int16)(((i_Val + i_Multiple - 1) / i_Multiple) * i_Multiple); }

        public static Int32 MakeMultipleOf(Int32 i_Val, Int32 i_Multiple)
        {   return ((i_Val + i_Multiple - 1) / i_Multiple) * i_Multiple; }



        /// <summary>
        /// Given a floating point, convert it to a scaled signed integer,
        /// rounding half away from zero.
        /// Use this when you want to preserve a fixed number of decimals
        /// by scaling the value with a factor of 10, i.e.
        ///    123.45 with a scale factor of 100 => 12345.
        /// The scaled value must fit in 32 signed bits.
        /// </summary>
        /// <param name="val"></param>
        /// <param name="scaleFactor"></param>
        /// <returns></returns>
        public static int DblToScaledInt32( double val, int scaleFactor)
        {
            return (int) ((val * scaleFactor) + (val < 0 ? -0.5 : 0.5));
        }
    }
}
