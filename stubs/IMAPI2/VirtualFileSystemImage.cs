// Stand-in for IMAPI v2's MsftFileSystemImage (imapi2fs.dll): builds the image of a folder tree as a
// stream of sectors, each file starting on a sector of its own.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using Norvalin.Utils.Cddvd;
using STATSTG = System.Runtime.InteropServices.ComTypes.STATSTG;

namespace Imapi2.StandIn
{
    public class VirtualFileSystemImage : MsftFileSystemImage
    {
        const int IMAPI_E_IMAGE_TOO_BIG = unchecked((int)0xC0AAB15C);
        readonly VirtualDirectoryItem _root = new VirtualDirectoryItem();

        public IFsiDirectoryItem Root { get { return _root; } }
        public int FreeMediaBlocks { get; set; }
        public string VolumeName { get; set; }
        public FileSystemType FileSystemsToCreate { get; set; }
        public object[] MultisessionInterfaces { get; set; }

        public void ChooseImageDefaults(IDiscRecorder2 discRecorder)
        {
            if (FileSystemsToCreate == FileSystemType.None)
                FileSystemsToCreate = FileSystemType.ISO9660 | FileSystemType.Joliet;
        }

        /// <summary>The earlier sessions stay on the virtual disc; the new one is added beside them.</summary>
        public FileSystemType ImportFileSystem()
        {
            // This stub returns a fixed value and reads no earlier session. IMAPI imports the
            // previous session's file system and returns the types it found.
            return FileSystemType.ISO9660 | FileSystemType.Joliet;
        }

        public IFileSystemImageResult CreateResultImage()
        {
            VirtualImageStream stream = new VirtualImageStream(_root.Entries, VolumeName);
            if (FreeMediaBlocks > 0 && stream.SectorCount > FreeMediaBlocks)
                throw new COMException("The image is too large for the medium.", IMAPI_E_IMAGE_TOO_BIG);
            return new VirtualImageResult(stream);
        }
    }

    public class VirtualDirectoryItem : IFsiDirectoryItem
    {
        internal readonly List<KeyValuePair<string, string>> Entries = new List<KeyValuePair<string, string>>();

        /// <summary>Adds every file below the folder (under the folder's own name if asked).</summary>
        public void AddTree(string sourceDirectory, bool includeBaseDirectory)
        {
            string full = Path.GetFullPath(sourceDirectory).TrimEnd(Path.DirectorySeparatorChar);
            string prefix = includeBaseDirectory ? Path.GetFileName(full) : string.Empty;
            foreach (string file in Directory.GetFiles(full, "*", SearchOption.AllDirectories))
                Entries.Add(new KeyValuePair<string, string>(Path.Combine(prefix, file.Substring(full.Length + 1)), file));
        }
    }

    public class VirtualImageResult : IFileSystemImageResult
    {
        readonly IStream _stream;
        internal VirtualImageResult(IStream stream) { _stream = stream; }
        public IStream ImageStream { get { return _stream; } }
    }

    /// <summary>
    /// The image: the files' bytes one after another, each padded to whole sectors; Entries tells
    /// which sectors belong to which path on the disc.
    /// </summary>
    public class VirtualImageStream : IStream
    {
        internal class Entry
        {
            public string DiscPath;
            public string Source;
            public long Length;
            public long Offset;
        }

        internal readonly List<Entry> Entries = new List<Entry>();
        internal readonly string VolumeName;
        readonly long _size;
        long _position;
        Entry _openEntry;
        FileStream _open;

        internal VirtualImageStream(IEnumerable<KeyValuePair<string, string>> files, string volumeName)
        {
            VolumeName = volumeName;
            long offset = 0;
            foreach (KeyValuePair<string, string> f in files)
            {
                long length = new FileInfo(f.Value).Length;
                Entries.Add(new Entry { DiscPath = f.Key, Source = f.Value, Length = length, Offset = offset });
                offset += (length + VirtualDrive.SectorSize - 1) / VirtualDrive.SectorSize * VirtualDrive.SectorSize;
            }
            _size = offset;
        }

        internal int SectorCount { get { return (int)(_size / VirtualDrive.SectorSize); } }

        public void Read(byte[] pv, int cb, IntPtr pcbRead)
        {
            int done = 0;
            while (done < cb && _position < _size)
            {
                Entry e = Entries.Find(x => _position >= x.Offset && _position < x.Offset + Padded(x.Length));
                long inEntry = _position - e.Offset;
                int n = (int)Math.Min(cb - done, Padded(e.Length) - inEntry);
                if (inEntry < e.Length)
                {
                    if (_openEntry != e)
                    {
                        if (_open != null) _open.Dispose();
                        _open = File.OpenRead(e.Source);
                        _openEntry = e;
                    }
                    _open.Position = inEntry;
                    n = (int)Math.Min(n, e.Length - inEntry);
                    n = _open.Read(pv, done, n);
                }
                else
                {
                    Array.Clear(pv, done, n);
                }
                done += n;
                _position += n;
            }
            if (_position >= _size && _open != null)
            {
                _open.Dispose();
                _open = null;
                _openEntry = null;
            }
            if (pcbRead != IntPtr.Zero)
                Marshal.WriteInt32(pcbRead, done);
        }

        static long Padded(long length)
        {
            return (length + VirtualDrive.SectorSize - 1) / VirtualDrive.SectorSize * VirtualDrive.SectorSize;
        }

        public void Seek(long dlibMove, int dwOrigin, IntPtr plibNewPosition)
        {
            long basePos = dwOrigin == 0 ? 0 : dwOrigin == 1 ? _position : _size;
            _position = basePos + dlibMove;
            if (plibNewPosition != IntPtr.Zero)
                Marshal.WriteInt64(plibNewPosition, _position);
        }

        public void Stat(out STATSTG pstatstg, int grfStatFlag)
        {
            pstatstg = new STATSTG { cbSize = _size, type = 2 };
        }

        public void Write(byte[] pv, int cb, IntPtr pcbWritten) { throw new NotSupportedException("The image is read-only."); }
        public void SetSize(long libNewSize) { throw new NotSupportedException("The image is read-only."); }
        public void CopyTo(IStream pstm, long cb, IntPtr pcbRead, IntPtr pcbWritten) { throw new NotSupportedException(); }
        public void Commit(int grfCommitFlags) { }
        public void Revert() { }
        public void LockRegion(long libOffset, long cb, int dwLockType) { throw new NotSupportedException(); }
        public void UnlockRegion(long libOffset, long cb, int dwLockType) { throw new NotSupportedException(); }
        public void Clone(out IStream ppstm) { throw new NotSupportedException(); }
    }
}
