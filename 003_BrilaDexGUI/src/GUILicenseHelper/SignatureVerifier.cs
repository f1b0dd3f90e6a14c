/*
 * Asks Windows, through WinVerifyTrust in Wintrust.dll, whether a file's signature verifies. The
 * action GUID and a WinTrustData built around the file info are copied into unmanaged memory and
 * passed to the call. Both buffers are released when the using blocks end.
 */
using Microsoft.Win32;
using System;
using System.Management;
using System.Runtime.InteropServices;
using System.ServiceModel;

namespace GUILicenseHelper
{
    internal static class SignatureVerifier
    {
       
        [DllImport("Wintrust.dll", ExactSpelling = true, SetLastError = false, CharSet = CharSet.Unicode)]
        static extern uint WinVerifyTrust(IntPtr hWnd, IntPtr ActionId, IntPtr ActionData);

        public static bool IsFileSignatureTrusted(string fileName)
        {
            uint result = 0;
            Guid actionId;
            WINTRUST_FILE_INFO fileInfo;
            actionId = Guid.Parse("{00AAC56B-CD44-11d0-8CC2-00C04FC295EE}");
           fileInfo = new WINTRUST_FILE_INFO(fileName, Guid.Empty);
            try
            {
                using (var genericActionId = new UnmanagedPointer(Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Guid))), UnmanagedPointer.AllocMethod.HGlobal))
                using (var trustDataPtrLocal = new UnmanagedPointer(Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WinTrustData))), UnmanagedPointer.AllocMethod.HGlobal))
                {
                    WinTrustData wd = new WinTrustData(fileInfo);
                    IntPtr pWvtd = trustDataPtrLocal;

                    Marshal.StructureToPtr(actionId, genericActionId, true);
                    Marshal.StructureToPtr(wd, pWvtd, true);

                    result = WinVerifyTrust(IntPtr.Zero, genericActionId, pWvtd);
                }

            }
            finally
            {
               fileInfo.Dispose();
            }

            // WinVerifyTrust reports success as 0, so any other returned code gives false.
            // fileInfo is disposed in the finally block even if allocation or marshalling throws.
            return result == 0;
        }
    }

}
