/*
 * Wraps `XmlSerializer` for a reference type `T` with a parameterless constructor, reading from
 * strings or files and writing to strings or files. Both writers map the empty prefix to the empty
 * namespace so the output carries no default namespace declarations. String output goes through
 * `Utf8StringWriter`, so its XML declaration names UTF-8. A separate reflection helper collects a
 * type's public instance properties into dictionaries keyed by name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace BrilaDex.GUI.Persistence
{
    public static class SerializationOperations<T> where T : class, new()
    {
        public static T DeserializeFromXMLString(string toDeserialize)
        {
            // A new serializer is built on every call; malformed input surfaces as an exception
            // from `Deserialize`.
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (StringReader reader = new StringReader(toDeserialize))
            {

                return (T)serializer.Deserialize(reader);
            }
        }

        public static T DeserializeFromFile(string filePath)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (StreamReader reader = new StreamReader(filePath))
            {
                return (T)serializer.Deserialize(reader);
            }


        }

        /// <summary>
        /// When `indent` is true, elements are written on separate indented lines; by default the
        /// output is a single line.
        /// </summary>
        public static string SerializeToXMLString(T toSerialize, bool indent = false)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));

            // A plain `StringWriter` reports UTF-16, which would make the XML declaration say
            // utf-16.
            using (Utf8StringWriter stringWriter = new Utf8StringWriter())
            using (XmlWriter writer = XmlWriter.Create(stringWriter, new XmlWriterSettings() { Indent = indent }))
            {
                // Mapping the empty prefix to the empty namespace suppresses the `xsi` and `xsd`
                // declarations the serializer otherwise adds to the root.
                XmlSerializerNamespaces namesapce = new XmlSerializerNamespaces();
                namesapce.Add(string.Empty, string.Empty);
                serializer.Serialize(writer, toSerialize, namesapce);
                return stringWriter.ToString();
            }

        }

        /// <summary>
        /// A blank path throws `ArgumentException`; otherwise the file is created or overwritten,
        /// and failures while writing propagate as exceptions.
        /// </summary>
        public static bool SerializeToFile(T toSerialize, string pathToSave)
        {
            if (string.IsNullOrWhiteSpace(pathToSave))
            {
                throw new ArgumentException("Parameter pathToSave cannot be empty.");
            }


            bool retVal = false;
            XmlSerializer serializer = new XmlSerializer(typeof(T));

            using (StreamWriter writer = new StreamWriter(pathToSave))
            {
                XmlSerializerNamespaces namesapce = new XmlSerializerNamespaces();
                namesapce.Add(string.Empty, string.Empty);
                serializer.Serialize(writer, toSerialize, namesapce);
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// Entries are written through the indexer, so a name already present is overwritten and
        /// keys from earlier calls remain. Calling this for two types therefore merges both
        /// property sets into the caller's dictionaries, and both dictionaries must be non-null.
        /// </summary>
        public static void GetTypePropertyDic(Type type, ref Dictionary<string, Type> propertyTypeDic, ref Dictionary<string, PropertyInfo> propertyInfoDic)
        {
            PropertyInfo[] infos = type.GetProperties(BindingFlags.IgnoreCase | BindingFlags.SetProperty | BindingFlags.Public | BindingFlags.Instance);
            if (infos != null)
            {
                PropertyInfo[] pisTemp = infos;
                for (int i = 0; i < pisTemp.Length; i++)
                {
                    PropertyInfo pi = pisTemp[i];
                    propertyTypeDic[pi.Name] = pi.PropertyType;
                    propertyInfoDic[pi.Name] = pi;
                }
            }
        }
    }
}
