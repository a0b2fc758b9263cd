// Stands in for ZipStorer, the zip class the program uses as System.IO.Compression.ZipStorer.
// Only the members the program calls; the work is handed on to the framework's ZipArchive.
// ZipArchive on .NET Framework keeps no archive or entry comments, so the comment arguments are
// accepted and dropped.
using System.Collections.Generic;

namespace System.IO.Compression
{
    public class ZipStorer : IDisposable
    {
        public enum Compression
        {
            Store,
            Deflate
        }

        public class ZipFileEntry
        {
            public string FilenameInZip;
            internal ZipArchiveEntry Entry;
        }

        ZipArchive zip;

        /// <summary>Creates the file, replacing one already there.</summary>
        public static ZipStorer Create(string file, string comment)
        {
            return Open(new FileStream(file, FileMode.Create), ZipArchiveMode.Create);
        }

        public static ZipStorer Open(string file, FileAccess access)
        {
            return Open(new FileStream(file, FileMode.Open, access, FileShare.Read), access == FileAccess.Read ? ZipArchiveMode.Read : ZipArchiveMode.Update);
        }

        static ZipStorer Open(Stream stream, ZipArchiveMode mode)
        {
            try
            {
                return new ZipStorer { zip = new ZipArchive(stream, mode) };
            }
            catch
            {
                // A file that is not a zip must not stay locked.
                stream.Dispose();
                throw;
            }
        }

        public void AddFile(Compression method, string path, string nameInZip, string comment)
        {
            using (FileStream source = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                AddStream(method, nameInZip, source, File.GetLastWriteTime(path), comment);
            }
        }

        /// <summary>Stores source from its current position to its end; source is left open.</summary>
        public void AddStream(Compression method, string nameInZip, Stream source, DateTime modified, string comment)
        {
            ZipArchiveEntry entry = zip.CreateEntry(nameInZip, method == Compression.Store ? CompressionLevel.NoCompression : CompressionLevel.Optimal);
            entry.LastWriteTime = modified;
            using (Stream target = entry.Open())
            {
                source.CopyTo(target);
            }
        }

        public List<ZipFileEntry> ReadCentralDir()
        {
            List<ZipFileEntry> list = new List<ZipFileEntry>();
            foreach (ZipArchiveEntry entry in zip.Entries)
            {
                list.Add(new ZipFileEntry { FilenameInZip = entry.FullName, Entry = entry });
            }
            return list;
        }

        /// <summary>Writes the entry to path, replacing a file already there.</summary>
        public void ExtractFile(ZipFileEntry entry, string path)
        {
            using (FileStream target = new FileStream(path, FileMode.Create))
            {
                ExtractFile(entry, target);
            }
        }

        /// <summary>Writes the entry at the stream's position; the stream is left open where the
        /// entry ends, so the caller rewinds it to read.</summary>
        public void ExtractFile(ZipFileEntry entry, Stream target)
        {
            using (Stream source = entry.Entry.Open())
            {
                source.CopyTo(target);
            }
        }

        /// <summary>Finishes the archive and closes its file.</summary>
        public void Close()
        {
            zip.Dispose();
        }

        public void Dispose()
        {
            Close();
        }
    }
}
