// Stand-in for IMAPI v2 (imapi2.dll): a virtual CD/DVD burner on this machine.
//
// Each drive is a folder named in the setting "IMAPI2.StandIn.Drives" (appSettings; several are
// separated by ';', relative paths count from the application's folder). In a drive folder:
//   medium   the inserted medium: its first line is a MediaType name (CDR, CDRW, DVDPLUSR, ...);
//            no file means an empty tray
//   disc/    what has been recorded on the medium (the disc image, as a folder)
//   label    the volume label recorded with the last session
//   closed   present once the medium has been finalized
// A medium whose disc/ folder holds nothing is blank. The settings "IMAPI2.MsftDiscMaster2",
// "IMAPI2.MsftDiscRecorder2", "IMAPI2.MsftDiscFormat2Data" and "IMAPI2FS.MsftFileSystemImage"
// name the classes below in place of the COM classes.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Runtime.InteropServices;
using Norvalin.Utils.Cddvd;

namespace Imapi2.StandIn
{
    /// <summary>
    /// One virtual drive: its folder, its medium and its lock.
    /// </summary>
    public class VirtualDrive
    {
        public const int SectorSize = 2048;
        // IMAPI2 HRESULTs the stand-in reports
        internal const int E_IMAPI_RECORDER_MEDIA_NO_MEDIA = unchecked((int)0xC0AA0202);
        internal const int E_IMAPI_RECORDER_LOCKED = unchecked((int)0xC0AA0210);
        internal const int E_IMAPI_REQUEST_CANCELLED = unchecked((int)0xC0AA0002);
        internal const int E_IMAPI_DF2DATA_MEDIA_NOT_BLANK = unchecked((int)0xC0AA0404);
        internal const int E_IMAPI_DF2DATA_STREAM_TOO_LARGE_FOR_CURRENT_MEDIA = unchecked((int)0xC0AA0408);

        static readonly Dictionary<string, string> s_lockOwners = new Dictionary<string, string>();

        public VirtualDrive(string folder)
        {
            Folder = Path.GetFullPath(folder);
        }

        public string Folder { get; private set; }
        public string DiscFolder { get { return Path.Combine(Folder, "disc"); } }
        string MediumFile { get { return Path.Combine(Folder, "medium"); } }
        string LabelFile { get { return Path.Combine(Folder, "label"); } }
        string ClosedFile { get { return Path.Combine(Folder, "closed"); } }

        /// <summary>The drives the settings name.</summary>
        public static IList<string> ConfiguredDrives()
        {
            List<string> drives = new List<string>();
            string setting = ConfigurationManager.AppSettings["IMAPI2.StandIn.Drives"];
            if (string.IsNullOrEmpty(setting))
                return drives;
            foreach (string part in setting.Split(';'))
            {
                string p = part.Trim();
                if (p.Length == 0)
                    continue;
                if (!Path.IsPathRooted(p))
                    p = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, p);
                drives.Add(Path.GetFullPath(p));
            }
            return drives;
        }

        /// <summary>Puts a medium of the given type into the tray (the user's part).</summary>
        public void InsertMedium(MediaType type)
        {
            Directory.CreateDirectory(Folder);
            File.WriteAllText(MediumFile, type.ToString() + Environment.NewLine);
        }

        public bool HasMedium { get { return File.Exists(MediumFile); } }

        public MediaType MediumType
        {
            get
            {
                if (!HasMedium)
                    return MediaType.Unknown;
                string name = File.ReadAllLines(MediumFile)[0].Trim();
                return (MediaType)Enum.Parse(typeof(MediaType), name, true);
            }
        }

        void RequireMedium()
        {
            if (!HasMedium)
                throw new COMException("There is no media in the device.", E_IMAPI_RECORDER_MEDIA_NO_MEDIA);
        }

        /// <summary>Sectors of the medium (an 80 minute CD, a single layer DVD).</summary>
        public int TotalSectors
        {
            get
            {
                RequireMedium();
                MediaType t = MediumType;
                return (t == MediaType.CDR || t == MediaType.CDRW || t == MediaType.CDROM) ? 359847 : 2295104;
            }
        }

        public int UsedSectors
        {
            get
            {
                RequireMedium();
                if (!Directory.Exists(DiscFolder))
                    return 0;
                long sectors = 0;
                foreach (string f in Directory.GetFiles(DiscFolder, "*", SearchOption.AllDirectories))
                    sectors += (new FileInfo(f).Length + SectorSize - 1) / SectorSize;
                return (int)sectors;
            }
        }

        public bool IsBlank
        {
            get
            {
                RequireMedium();
                return !Directory.Exists(DiscFolder) || Directory.GetFileSystemEntries(DiscFolder).Length == 0;
            }
        }

        public bool IsFinalized { get { return File.Exists(ClosedFile); } }

        public string Label
        {
            get { return File.Exists(LabelFile) ? File.ReadAllText(LabelFile).Trim() : null; }
            internal set { File.WriteAllText(LabelFile, value ?? string.Empty); }
        }

        /// <summary>Write speeds of the medium in sectors per second (24x/48x CD, 8x/16x DVD).</summary>
        public int[] WriteSpeeds
        {
            get
            {
                MediaType t = MediumType;
                return (t == MediaType.CDR || t == MediaType.CDRW) ? new int[] { 1800, 3600 } : new int[] { 5400, 10800 };
            }
        }

        internal void Close()
        {
            File.WriteAllText(ClosedFile, DateTime.Now.ToString("o"));
        }

        public bool TrayOpen { get; internal set; }

        internal void Lock(bool force, string who)
        {
            lock (s_lockOwners)
            {
                string owner;
                if (s_lockOwners.TryGetValue(Folder, out owner) && owner != who && !force)
                    throw new COMException("The device is locked by " + owner + ".", E_IMAPI_RECORDER_LOCKED);
                s_lockOwners[Folder] = who;
            }
        }

        internal void Unlock()
        {
            lock (s_lockOwners)
                s_lockOwners.Remove(Folder);
        }

        internal string LockOwner
        {
            get
            {
                lock (s_lockOwners)
                {
                    string owner;
                    return s_lockOwners.TryGetValue(Folder, out owner) ? owner : string.Empty;
                }
            }
        }
    }
}
