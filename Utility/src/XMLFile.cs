using System;
using System.IO;
using System.Xml.Serialization;
using Ionic.Zip;

namespace Utility
{
    /// <summary>
    /// Reads and writes objects as XML with XmlSerializer, either as plain files or as entries of
    /// a zip file (.spro). The serializer type is always the runtime type of the object passed in.
    /// </summary>
    public class XMLFile
    {
        /// <summary>
        /// Returns false when the file is absent or does not deserialize; o then keeps its value.
        /// </summary>
        public static bool Read(ref object o, string filePath)
        {
            if (!File.Exists(filePath))
            {
                return false;
            }
            try
            {
                using (var stream = File.OpenRead(filePath))
                {
                    o = new XmlSerializer(o.GetType()).Deserialize(stream);
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Creates or overwrites the file.
        /// </summary>
        public static void Write(object o, string filePath)
        {
            using (var stream = File.Create(filePath))
            {
                new XmlSerializer(o.GetType()).Serialize(stream, o);
            }
        }

        /// <summary>
        /// Reads a plain XML file, or the first entry of a zip file. o becomes null when neither
        /// gives an object of o's type.
        /// </summary>
        public static void ReadZip(ref object o, string filePath)
        {
            var type = o.GetType();
            o = null;
            try
            {
                if (!ZipFile.IsZipFile(filePath))
                {
                    using (var stream = File.OpenRead(filePath))
                    {
                        o = new XmlSerializer(type).Deserialize(stream);
                    }
                    return;
                }
                using (var zip = ZipFile.Read(filePath))
                {
                    foreach (var entry in zip)
                    {
                        if (entry.IsDirectory)
                        {
                            continue;
                        }
                        using (var stream = entry.OpenReader())
                        {
                            o = new XmlSerializer(type).Deserialize(stream);
                        }
                        return;
                    }
                }
            }
            catch (Exception)
            {
                o = null;
            }
        }

        /// <summary>
        /// Reads one entry of a zip file. Returns false when the file or the entry is missing or
        /// the entry does not deserialize. An empty entry (what WriteZip stores for null) returns
        /// true and leaves o as it was.
        /// </summary>
        public static bool ReadZips(ref object o, string zipPath, string entryName)
        {
            try
            {
                if (!ZipFile.IsZipFile(zipPath))
                {
                    return false;
                }
                using (var zip = ZipFile.Read(zipPath))
                {
                    var entry = zip[entryName];
                    if (entry == null)
                    {
                        return false;
                    }
                    var stream = new MemoryStream();
                    entry.Extract(stream);
                    if (stream.Length == 0)
                    {
                        return true;
                    }
                    stream.Position = 0;
                    o = new XmlSerializer(o.GetType()).Deserialize(stream);
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds or replaces one entry, creating the zip file when it does not exist. A null object
        /// is stored as an empty entry.
        /// </summary>
        public static void WriteZip(object o, string zipPath, string entryName)
        {
            var stream = new MemoryStream();
            if (o != null)
            {
                new XmlSerializer(o.GetType()).Serialize(stream, o);
            }
            using (var zip = File.Exists(zipPath) ? ZipFile.Read(zipPath) : new ZipFile())
            {
                zip.UpdateEntry(entryName, stream.ToArray());
                zip.Save(zipPath);
            }
        }
    }
}
