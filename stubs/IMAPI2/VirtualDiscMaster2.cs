// Stand-in for IMAPI v2's MsftDiscMaster2 and MsftDiscRecorder2: the drives come from the settings.
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Norvalin.Utils.Cddvd;

namespace Imapi2.StandIn
{
    /// <summary>Lists the virtual drives; each id is the drive's folder.</summary>
    public class VirtualDiscMaster2 : MsftDiscMaster2
    {
        readonly IList<string> _drives = VirtualDrive.ConfiguredDrives();

        public IEnumerator GetEnumerator() { return _drives.GetEnumerator(); }
        public string this[int index] { get { return _drives[index]; } }
        public int Count { get { return _drives.Count; } }
    }

    /// <summary>A virtual recorder: a writer for CD-R/RW, DVD-R and DVD+R/RW.</summary>
    public class VirtualDiscRecorder2 : IDiscRecorder2
    {
        internal VirtualDrive Drive { get; private set; }

        public void InitializeDiscRecorder(string recorderUniqueId)
        {
            Drive = new VirtualDrive(recorderUniqueId);
        }

        /// <summary>
        /// Every drive gets a fixed name in this stub; IMAPI reports each drive's own product id.
        /// </summary>
        public string ProductId { get { return "Virtual CD/DVD writer"; } }

        public object[] VolumePathNames { get { return new object[] { Drive.Folder }; } }

        public object[] SupportedProfiles
        {
            get
            {
                return new object[] { (int)ProfileType.CDROM, (int)ProfileType.CD_RECORDABLE, (int)ProfileType.CD_REWRITABLE,
                    (int)ProfileType.DVDROM, (int)ProfileType.DVD_DASH_RECORDABLE, (int)ProfileType.DVD_PLUS_R, (int)ProfileType.DVD_PLUS_RW };
            }
        }

        public void EjectMedia() { Drive.TrayOpen = true; }
        public void CloseTray() { Drive.TrayOpen = false; }
        public void AcquireExclusiveAccess(bool force, string __MIDL__IDiscRecorder20000) { Drive.Lock(force, __MIDL__IDiscRecorder20000); }
        public void ReleaseExclusiveAccess() { Drive.Unlock(); }
        public string ExclusiveAccessOwner { get { return Drive.LockOwner; } }
    }
}
