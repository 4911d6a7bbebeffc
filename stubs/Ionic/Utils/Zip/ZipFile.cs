// Stands in for Ionic.Utils.Zip.ZipFile, the older DotNetZip API the program was written against
// (no registry serves it). The archive is read with the served DotNetZip 1.16 (namespace Ionic.Zip).
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

namespace Ionic.Utils.Zip
{
    public class ZipFile : IDisposable
    {
        private readonly Ionic.Zip.ZipFile _zip;

        /// <summary>
        /// Opens the archive; a file that does not exist gives an empty archive.
        /// </summary>
        public ZipFile(string fileName)
        {
            _zip = new Ionic.Zip.ZipFile(fileName);
            EntryFileNames = new ReadOnlyCollection<string>(_zip.Entries.Select(e => e.FileName).ToList());
        }

        /// <summary>
        /// Names of the entries in archive order, folders separated by '/'.
        /// </summary>
        public ReadOnlyCollection<string> EntryFileNames { get; }

        /// <summary>
        /// Writes the entry's uncompressed content to output; throws when there is no such entry.
        /// </summary>
        public void Extract(string entryName, Stream output)
        {
            Ionic.Zip.ZipEntry entry = _zip[entryName];
            if (entry == null)
            {
                throw new ArgumentException(string.Format("No entry {0} in {1}.", entryName, _zip.Name), "entryName");
            }
            entry.Extract(output);
        }

        public void Dispose()
        {
            _zip.Dispose();
        }
    }
}
