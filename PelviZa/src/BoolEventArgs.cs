/*
 * Event arguments that carry a single true or false result to handlers.
 */
using System;

namespace PelviZa
{
    public class BoolEventArgs : EventArgs
    {
        public bool Result;
        public BoolEventArgs(bool result)
        {  Result = result;}
    }
}
