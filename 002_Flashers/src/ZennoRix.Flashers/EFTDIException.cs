/*
 * Exception type carrying only a message, passed to the base Exception.
 */
using System;

namespace ZennoRix.Flashers {
    public class EFTDIException : Exception {
        public EFTDIException(string message) : base(message) { }
    }
}
