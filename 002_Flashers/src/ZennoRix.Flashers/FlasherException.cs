/*
 * Declares an exception type that carries only a message, passed unchanged to the base Exception.
 */
using System;

namespace ZennoRix.Flashers
{
    public class FlasherException : Exception
    {
        public FlasherException(string message) : base(message) { }
    }
}
