/*
 * Event payload that carries a single status message string.
 */
using System;

namespace RENLABEX.EntityLayer
{
    public class StatusTextEventArgs : EventArgs
    {
        public StatusTextEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; }
    }
}
