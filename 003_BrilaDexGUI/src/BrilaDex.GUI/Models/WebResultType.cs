/*
 * Byte-backed kinds of web result; zero means Unknown.
 */
using System;

namespace BrilaDex.GUI.Models
{
    public enum WebResultType : byte
    {
        Unknown,
        Version,
        ReleaseNotes,
    }
}
