using System;

namespace ZennoRix.Flashers {
    public class EFTDIException : Exception {
    }
}
