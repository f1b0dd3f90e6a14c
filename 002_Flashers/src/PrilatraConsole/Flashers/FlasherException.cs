using System;

namespace ZennoRix.Flashers
{
    public class FlasherException : Exception
    {
    }
}
