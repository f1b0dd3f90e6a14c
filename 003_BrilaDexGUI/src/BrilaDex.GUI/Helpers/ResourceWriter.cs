/*
 * Development helpers that write localization gaps to files. WriteAbsentResources turns each
 * public static property name of Languages into a key and writes a XAML string entry for every key
 * the dictionary of the current LocalizationManager does not hold as a string. FindDifference
 * loads two fixed localization dictionaries by relative URI and writes every key found in only one
 * of them, with its value, through a ResXResourceWriter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using BrilaDex.GUI.Core.Resources;
using BrilaDex.GUI.Core;
using GalaSoft.MvvmLight.Ioc;

namespace BrilaDex.GUI.Helpers
{
    public static class ResourceWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteAbsentResources(string path)
        {
            var properties = typeof(Languages).GetProperties(BindingFlags.Static | BindingFlags.Public);
            var contents = new List<string>();
            var outcontents = new List<string>();

            ResourceDictionary res = GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<LocalizationManager>().CurrentDictionary;
            foreach (var prop in properties)
            {
                // The last two characters of the property name are dropped, so "AbcXY" gives key
                // "Abc". A name shorter than two characters throws ArgumentOutOfRangeException.
                string key = prop.Name.Substring(0, prop.Name.Length - 2);
                string resourceKey = string.Format("{0}", key);
                // The ResourceDictionary indexer returns null for a missing key, so both missing
                // keys and keys that hold a non-string value get an entry.
                if (res[resourceKey] is string)
                {
                    continue;
                }
                contents.Add(string.Format("    <system:String x:Key=\"{0}\"></system:String>", resourceKey));
                string outKey = string.Format("{0}", key);
                outcontents.Add(string.Format("    <system:String x:Key=\"{0}\"></system:String>", outKey));
            }
            // The empty line separates the first list in the file from outcontents, which holds
            // the same lines and is appended after it.
            contents.Add("");

            // WriteAllLines replaces any existing file. The append then adds the second list.
            File.WriteAllLines(path, contents, Encoding.UTF8);
            File.AppendAllLines(path, outcontents, Encoding.UTF8);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindDifference()
        {
            ResourceDictionary res1 = new ResourceDictionary();
            res1.Source = new Uri(@"Resources/Localization.en-EN.xaml", UriKind.Relative);
            ResourceDictionary res2 = new ResourceDictionary();
            res2.Source = new Uri(@"Resources/Localization.ru-RU.xaml", UriKind.Relative);
            // The writer saves its output when the using block disposes it.
            using (var resx = new ResXResourceWriter(@"../../test/Localization.en-EN.txt"))
            {
                foreach (var ob in res1.Keys)
                {
                    if (res2.Contains(ob))
                        continue;
                    // The (string) cast throws InvalidCastException when the value is not a
                    // string.
                    resx.AddResource(ob.ToString(), (string)res1[ob]);
                }
                foreach (var ob in res2.Keys)
                {
                    if (res1.Contains(ob))
                        continue;
                    resx.AddResource(ob.ToString(), (string)res2[ob]);
                }
            }
        }

    }
}
