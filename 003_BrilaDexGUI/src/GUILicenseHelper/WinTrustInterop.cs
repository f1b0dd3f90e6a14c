using System;
using System.Runtime.InteropServices;

namespace GUILicenseHelper
{
    /// <summary>
    /// WINTRUST_FILE_INFO of the WinTrust API (the file whose signature WinVerifyTrust checks), kept in unmanaged
    /// memory for WinTrustData to point at; Dispose frees it.
    /// </summary>
    internal sealed class WINTRUST_FILE_INFO : IDisposable
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct Native
        {
            public uint cbStruct;
            public IntPtr pcwszFilePath;
            public IntPtr hFile;
            public IntPtr pgKnownSubject;
        }

        private IntPtr filePath;
        private IntPtr knownSubject;

        public WINTRUST_FILE_INFO(string filePath, Guid subject)
        {
            this.filePath = Marshal.StringToHGlobalUni(filePath);
            if (subject != Guid.Empty)
            {
                knownSubject = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Guid)));
                Marshal.StructureToPtr(subject, knownSubject, false);
            }

            var native = new Native
            {
                cbStruct = (uint)Marshal.SizeOf(typeof(Native)),
                pcwszFilePath = this.filePath,
                hFile = IntPtr.Zero,
                pgKnownSubject = knownSubject
            };
            Pointer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Native)));
            Marshal.StructureToPtr(native, Pointer, false);
        }

        /// <summary>
        /// The structure in unmanaged memory.
        /// </summary>
        internal IntPtr Pointer { get; private set; }

        public void Dispose()
        {
            foreach (var ptr in new[] { Pointer, filePath, knownSubject })
            {
                if (ptr != IntPtr.Zero)
                    Marshal.FreeHGlobal(ptr);
            }
            Pointer = filePath = knownSubject = IntPtr.Zero;
        }
    }

    /// <summary>
    /// WINTRUST_DATA of the WinTrust API for a file check: no UI, no revocation check, the file given.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal sealed class WinTrustData
    {
        private const uint WTD_UI_NONE = 2;
        private const uint WTD_REVOKE_NONE = 0;
        private const uint WTD_CHOICE_FILE = 1;
        private const uint WTD_STATEACTION_IGNORE = 0;

        private uint cbStruct = (uint)Marshal.SizeOf(typeof(WinTrustData));
        private IntPtr pPolicyCallbackData = IntPtr.Zero;
        private IntPtr pSIPClientData = IntPtr.Zero;
        private uint dwUIChoice = WTD_UI_NONE;
        private uint fdwRevocationChecks = WTD_REVOKE_NONE;
        private uint dwUnionChoice = WTD_CHOICE_FILE;
        private IntPtr pFile;
        private uint dwStateAction = WTD_STATEACTION_IGNORE;
        private IntPtr hWVTStateData = IntPtr.Zero;
        private IntPtr pwszURLReference = IntPtr.Zero;
        private uint dwProvFlags = 0;
        private uint dwUIContext = 0;
        private IntPtr pSignatureSettings = IntPtr.Zero;

        public WinTrustData(WINTRUST_FILE_INFO fileInfo)
        {
            pFile = fileInfo.Pointer;
        }
    }

    /// <summary>
    /// Unmanaged memory freed the way it was allocated when disposed.
    /// </summary>
    internal sealed class UnmanagedPointer : IDisposable
    {
        internal enum AllocMethod
        {
            HGlobal,
            CoTaskMem
        }

        private IntPtr pointer;
        private readonly AllocMethod method;

        internal UnmanagedPointer(IntPtr ptr, AllocMethod method)
        {
            pointer = ptr;
            this.method = method;
        }

        public static implicit operator IntPtr(UnmanagedPointer ptr)
        {
            return ptr.pointer;
        }

        public void Dispose()
        {
            if (pointer == IntPtr.Zero)
                return;
            if (method == AllocMethod.HGlobal)
                Marshal.FreeHGlobal(pointer);
            else
                Marshal.FreeCoTaskMem(pointer);
            pointer = IntPtr.Zero;
        }
    }
}
