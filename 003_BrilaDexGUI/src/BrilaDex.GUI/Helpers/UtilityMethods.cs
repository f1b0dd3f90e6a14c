using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Management;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using GalaSoft.MvvmLight.Ioc;
using Microsoft.Win32;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.GUI.Helpers
{
    public static partial class UtilityMethods
    {
        #region Public methods

        /// <summary>
        /// Brings the window with the specified handle to the foreground.
        /// </summary>
        /// <param name="hWnd">The window handle.</param>
        /// <returns><c>true</c> if the window was brought to the foreground; otherwise, <c>false</c>.</returns>
        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Gets the integer value from provided string value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetInt32(string value, int defaultValue)
        {
            int returnValue;

            if (!int.TryParse(value, NumberStyles.Any, CultureInfo.CurrentCulture, out returnValue))
                if (!int.TryParse(value, NumberStyles.Any, CultureInfo.GetCultureInfo("en-US"), out returnValue))
                    if (!int.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out returnValue))
                        returnValue = defaultValue;

            return returnValue;
        }

        /// <summary>
        /// Gets the current date and time formatted in the current culture.
        /// </summary>
        /// <returns>String representation of current date and time</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetCurrentDateTime()
        {
            return DateTime.Now.ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Gets the current date formatted as MM/DD/YY
        /// </summary>
        /// <returns>String representation of current date</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetCurrentDate()
        {
            return DateTime.Now.ToString("MM/dd/yy", CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Gets the current time formatted as "hh:mm:ss tt"
        /// </summary>
        /// <returns>String representation of current time</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetCurrentTime()
        {
            return DateTime.Now.ToString("hh:mm:ss tt");
        }

        /// <summary>
        /// Gets the validated IP string value.
        /// </summary>
        /// <param name="ipString">The IP string to validate.</param>
        /// <param name="defaultIP">The default ip string.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetValidatedIpString(string ipString, string defaultIP)
        {
            string retIP;
            IPAddress x;

            if (!IPAddress.TryParse(ipString, out x))
                retIP = defaultIP;
            else
                retIP = ipString;

            return retIP;
        }

        /// <summary>
        /// Starts the new task.
        /// </summary>
        /// <param name="method">The method.</param>
        /// <param name="lockObject">The lock object.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void StartNewTask(Action method, object lockObject = null)
        {
            if (method == null)
                return;

            Task.Factory.StartNew(
                delegate()
                    {
                        if (lockObject != null)
                            lock (lockObject)
                                method();
                        else
                            method();
                    }, TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Starts number of tasks in queue.
        /// </summary>
        /// <param name="methods">The methods.</param>
        /// <param name="lockObject">The lock object.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void StartTasksInQueue(Action[] methods, object lockObject = null)
        {
            if (methods == null)
                return;

            Task.Factory.StartNew(
                delegate()
                    {
                        if (lockObject != null)
                            lock (lockObject)
                            {
                                for (int i = 0; i < methods.Length; i++)
                                    methods[i]();
                            }
                        else
                        {
                            for (int i = 0; i < methods.Length; i++)
                                methods[i]();
                        }
                    }, TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Runs the method in dispatcher thread.
        /// </summary>
        /// <param name="method">The method.</param>
        /// <param name="lockObject">The lock object.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RunInDispatcherThread(Action method, object lockObject = null)
        {
            if (Application.Current.Dispatcher == null)
            {
                // no dispatcher to handle - invoke directly
                method();

                return;
            }

            // unwrap condition
            if (Application.Current.Dispatcher.CheckAccess())
            {
                // invoke in current thread
                if (lockObject != null)
                {
                    lock (lockObject)
                    {
                        method();
                    }

                    return;
                }

                method();

                return;
            }

            // execute on dispatcher thread
            Application.Current.Dispatcher.Invoke(new Action(delegate
                {
                    if (lockObject != null)
                    {
                        // lock within dispatcher thread
                        lock (lockObject)
                        {
                            method();
                        }

                        return;
                    }

                    // execute method simply
                    method();
                }));
        }

        /// <summary>
        /// Subarray method; returns the new portion of array.
        /// </summary>
        /// <typeparam name="T">The type of array elements.</typeparam>
        /// <param name="data">Source array to get subarray from.</param>
        /// <param name="index">Start index to get subarray from.</param>
        /// <param name="length">Subarray length.</param>
        /// <returns>Returns subarray.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T[] SubArray<T>(this T[] data, int index, int length)
        {
            var result = new T[length];
            Array.Copy(data, index, result, 0, length);
            return result;
        }

        /// <summary>
        /// Gets the number of set bits of the long number
        /// </summary>
        /// <param name="lValue">Long number to get set bits of.</param>
        /// <returns>The number of bits set in the long number.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetSetBitCount(long lValue)
        {
            int lCount = 0; //start the count at zero

            while (lValue != 0)
            {
                lValue = lValue & (lValue - 1); //remove the lowest set bit from the integer. 
                lCount++; //increment the count
            }

            return lCount;
        }

        /// <summary>
        /// Determines whether [is win XP].
        /// </summary>
        /// <returns><c>true</c> if [is win XP]; otherwise, <c>false</c>.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsWinXP()
        {
            OperatingSystem objOS = Environment.OSVersion;
            return objOS.Version.Major == 5 && objOS.Version.Minor == 1;
        }

        /// <summary>
        /// Determines whether [is win XP64].
        /// </summary>
        /// <returns><c>true</c> if [is win XP64]; otherwise, <c>false</c>.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsWinXP64()
        {
            OperatingSystem os = Environment.OSVersion;

            if (os.Version.Major == 5)
            {
                if (os.Version.Minor == 2)
                    return !IsServerVersion();
            }

            return false;
        }

        /// <summary>
        /// Determines whether [is vista or higher].
        /// </summary>
        /// <returns><c>true</c> if [is vista or higher]; otherwise, <c>false</c>.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsVistaOrHigher()
        {
            OperatingSystem objOS = Environment.OSVersion;

            return objOS.Platform == PlatformID.Win32NT && objOS.Version.Major >= 6;
        }

        /// <summary>
        /// Determines whether this instance is a 64 bit process.
        /// </summary>
        /// <returns><c>true</c> if this instance is 64 bit process; otherwise, <c>false</c>.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Is64BitProcess()
        {
            return Environment.Is64BitProcess;
        }

        /// <summary>
        /// Determines whether this process has administrator security rules
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsAdministrator()
        {
            try
            {
                var principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());

                return principal.IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Determines whether [is server version].
        /// </summary>
        /// <returns><c>true</c> if [is server version]; otherwise, <c>false</c>.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsServerVersion()
        {
            using (var mosObj = new ManagementObjectSearcher(@"Select * From Win32_OperatingSystem"))
            using (ManagementObjectCollection.ManagementObjectEnumerator moe = mosObj.Get().GetEnumerator())
                while (moe.MoveNext())
                    return (uint)(((ManagementObject)moe.Current)["ProductType"]) != 1;

            return false;
        }

        /// <summary>
        /// Determines whether [is local admin].
        /// </summary>
        /// <returns><c>true</c> if [is local admin]; otherwise, <c>false</c>.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsLocalAdmin()
        {
            return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// Determines whether hash is zeroed.
        /// </summary>
        /// <param name="hash">Hash value to check.</param>
        /// <returns><c>true</c> if hash is zero; otherwise, <c>false</c>.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsZeroMD5Hash(byte[] hash)
        {
            if (hash == null || hash.Length != 16)
                return false;

            int i;
            for (i = 0; i < hash.Length; i++)
                if (hash[i] != 0)
                    return false;

            return (i == hash.Length);
        }

        /// <summary>
        /// Gets short information about operating system installed.
        /// </summary>
        /// <returns>The string representation of machine installed operating system.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetSystemInfo()
        {
            var retVal = new StringBuilder();
            ManagementObjectCollection info;
            OperatingSystem operatingSystem;

            info = new ManagementObjectSearcher(@"Select * From Win32_OperatingSystem").Get();
            operatingSystem = Environment.OSVersion;

            if (info.Count > 0)
                using (ManagementObjectCollection.ManagementObjectEnumerator moe = info.GetEnumerator())
                    while (moe.MoveNext())
                    {
                        ManagementBaseObject current = moe.Current;

                        string caption = current["Caption"] != null
                                             ? current.GetPropertyValue("Caption").ToString()
                                             : string.Empty;
                        string version = current["Version"] != null
                                             ? current.GetPropertyValue("Version").ToString()
                                             : string.Empty;

                        retVal.Append(caption).Append(" ").Append(version);

                        // the architecture is only available since Windows Vista
                        if (operatingSystem.Version.Major > 5)
                        {
                            string platform = current["OSArchitecture"] != null
                                                  ? current.GetPropertyValue("OSArchitecture").ToString()
                                                  : string.Empty;

                            retVal.Append(" ").Append(platform);
                        }
                    }

            return retVal.ToString();
        }

        /// <summary>
        /// Sets the control action.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="controlValue">The control value.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetControlAction(CompositeID id, double controlValue)
        {
            SimpleIoc.Default.GetInstance<PmControls>().SetValue(id, controlValue);
        }

        #endregion

        #region Private methods and data

        #region Private static

        #region Private static (Calculate hex table)

        /// <summary>
        /// Calculates the lookup table of two-digit hex representations of all byte values.
        /// </summary>
        /// <returns>Table with both hex characters of each byte packed into an unsigned integer.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static uint[] CalculateHexTable()
        {
            var returnValue = new uint[256];

            for (int i = 0; i < 256; i++)
            {
                string hex = i.ToString("X2");

                returnValue[i] = hex[0] + ((uint)hex[1] << 16);
            }

            return returnValue;
        }

        #endregion

        #endregion

        #region Private members and routines

        /// <summary>
        /// Email address validation expression.
        /// </summary>
        private static readonly Regex ValidEmail = new Regex(@"^([a-z0-9_\-\.]+)@([\da-z\.-]+)\.([a-z\.]{2,6})$",
                                                             RegexOptions.Compiled | RegexOptions.IgnoreCase);

        /// <summary>
        /// The hex lookup table.
        /// </summary>
        private static readonly uint[] HexTable = CalculateHexTable();

        #endregion

        #region IDs Generator

        /// <summary>
        /// Byte array to hex convertion.
        /// </summary>
        /// <param name="bytes">The bytes array to get Hex representation.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ByteArrayToHex(byte[] bytes)
        {
            if (bytes == null)
                return string.Empty;

            char[] sArray = new char[bytes.Length * 2];

            for (int i = 0; i < bytes.Length; i++)
            {
                uint value = HexTable[bytes[i]];

                sArray[2 * i] = (char)value;
                sArray[2 * i + 1] = (char)(value >> 16);
            }

            return new string(sArray);
        }

        /// <summary>
        /// Convert Hex string to binary array.
        /// </summary>
        /// <param name="hex">Hex string to convert.</param>
        /// <returns>Binary array representation for hex string.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] StringToByteArray(string hex)
        {
            byte[] returnValue;

            if (hex.Length % 2 == 1)
                throw new Exception("The binary key cannot have an odd number of digits");

            returnValue = new byte[hex.Length >> 1];

            for (int i = 0; i < hex.Length >> 1; ++i)
                returnValue[i] = (byte)((GetHexVal(hex[i << 1]) << 4) + (GetHexVal(hex[(i << 1) + 1])));

            return returnValue;
        }

        /// <summary>
        /// Retrieves the value of hexademical character.
        /// </summary>
        /// <param name="hex">Character to get value of.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetHexVal(char hex)
        {
            return hex - (hex < ':' ? 48 : 55);
        }

        #endregion

        /// <summary>
        /// Determines whether the binding is updating source property.
        /// </summary>
        /// <param name="binding">The binding.</param>
        /// <returns>Returns true of the binding is updating property, false otherwise.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsBindingUpdating(BindingExpression binding)
        {
            if (binding.Status.Equals(BindingStatus.AsyncRequestPending))
                return true;

            return false;
        }

        /// <summary>
        /// Retrieves the Mach3 folder path.
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetMach3DirectiryPath()
        {
            string cMach3Dir;
            
            try
            {
                RegistryKey rkSoftWare;

                if (Environment.Is64BitOperatingSystem)
                    rkSoftWare = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node");
                else
                    rkSoftWare = Registry.LocalMachine.OpenSubKey(@"SOFTWARE");

                if (rkSoftWare == null)
                {
                    PMExceptionHandler.LogMessage("Unable to retrieve registry key SOFTWARE\\Wow6432Node or SOFTWARE from registry.", PMExceptionHandler.Level.Warning, "");
                    return null;
                }

                cMach3Dir = rkSoftWare.GetValue(@"Mach3Plus-X64", string.Empty) as string;
            }
            catch (Exception exc)
            {
                PMExceptionHandler.Log(exc, PMExceptionHandler.Level.Critical, "");
                return null;
            }

            return cMach3Dir;
        }

        /// <summary>
        /// Determines whether [is mach 3 found in system].
        /// </summary>
        /// <returns> 
        /// <c>true</c> if [is mach 3 found in system]; otherwise, <c>false</c>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsMach3FoundInSystem()
        {
            var cMach3Dir = GetMach3DirectiryPath();

            if (string.IsNullOrWhiteSpace(cMach3Dir))
                return false;

            if (Directory.Exists(cMach3Dir))
                return true;

            return false;
        }

        /// <summary>
        /// Determines whether [is new contour start line] [the specified g code line].
        /// </summary>
        /// <param name="gCodeLine">The g code line.</param>
        /// <returns>
        /// <c>true</c> if [is new contour start line] [the specified g code line]; otherwise, <c>false</c>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsNewContourStartLine(string gCodeLine)
        {
            const string cStartLineDef = @"G0.{1}[Xx].{1}[Yy].{1}[Zz].{1}";

            return Regex.IsMatch(gCodeLine, cStartLineDef, RegexOptions.Compiled);
        }

        /// <summary>
        /// Shows the critical message.
        /// </summary>
        /// <param name="ex">The exception.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowCriticalMessage(Exception ex)
        {
            ResourceDictionary dict = SimpleIoc.Default.GetInstance<LocalizationManager>().CurrentDictionary;

            if (!Debugger.IsAttached)
            {
                // show the localized message only
                HelperMethods.ShowMessageWindow(dict["LocError_Application_CriticalMessage_Header"] as string, dict["LocError_Application_CriticalMessage_Title"] as string, MessageButtons.Ok, MessageBoxImage.Error);
                return;
            }

            string exceptionMessage = "Exception occurred in: " + ex.TargetSite + Environment.NewLine +
                                      "Message: " + ex.Message + Environment.NewLine +
                                      "Stack trace: " + ex.StackTrace + Environment.NewLine;
            string innerExceptionMessage = "";

            if (ex.InnerException != null)
                innerExceptionMessage = "Inner exception: " + ex.InnerException.Message + Environment.NewLine +
                                        "Stack trace: " + ex.InnerException.StackTrace;

            HelperMethods.ShowMessageWindow(exceptionMessage + innerExceptionMessage, "Critical error", MessageButtons.Ok, MessageBoxImage.Error);
        }

        #region Email Validation

        /// <summary>
        /// Determines whether is string has email address representation.
        /// </summary>
        /// <param name="address">The email address.</param>
        /// <returns>True there is email address in the string.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsValidEmailAddressString(string address)
        {
            if (!string.IsNullOrEmpty(address))
                return ValidEmail.IsMatch(address);

            return false;
        }

        #endregion

        #region File Tools

        /// <summary>
        /// Gets the file hash.
        /// </summary>
        /// <param name="file">The file array of bytes to get MD5 hash for.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] GetHash(byte[] file)
        {
            if (file == null)
                return null;

            using (var md5 = MD5.Create())
                return md5.ComputeHash(file);
        }

        /// <summary>
        /// Gets the file hash from array starting with offset.
        /// </summary>
        /// <param name="file">The file array of bytes to get MD5 hash for.</param>
        /// <param name="offset">The offset from which to get hash.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] GetHash(byte[] file, int offset)
        {
            if (file == null)
                return null;

            using (var md5 = MD5.Create())
                return md5.ComputeHash(file, offset, file.Length - offset);
        }

        #endregion

        #endregion
    }
}
