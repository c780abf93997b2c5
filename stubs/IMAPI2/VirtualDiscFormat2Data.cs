// Stand-in for IMAPI v2's MsftDiscFormat2Data: writes an image from VirtualFileSystemImage onto the
// virtual drive's medium (its disc/ folder), sector by sector at the medium's write speed, and
// reports each step through the Update event.
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;
using Norvalin.Utils.Cddvd;

namespace Imapi2.StandIn
{
    public class VirtualDiscFormat2Data : IDiscFormat2Data, DiscFormat2Data_Events
    {
        const int SectorsPerChunk = 16;
        VirtualDiscRecorder2 _recorder;
        int _writeSpeed;
        volatile bool _cancel;

        public event DiscFormat2Data_EventsHandler Update;

        VirtualDrive Drive
        {
            get
            {
                if (_recorder == null)
                    throw new InvalidOperationException("No recorder is set.");
                return _recorder.Drive;
            }
        }

        public IDiscRecorder2 Recorder
        {
            get { return _recorder; }
            set { _recorder = (VirtualDiscRecorder2)value; }
        }

        public string ClientName { get; set; }

        public bool IsCurrentMediaSupported(IDiscRecorder2 recorder)
        {
            VirtualDrive drive = ((VirtualDiscRecorder2)recorder).Drive;
            return drive.HasMedium && !drive.TrayOpen && Array.IndexOf(SupportedMediaTypes, (object)(int)drive.MediumType) >= 0;
        }

        public bool MediaPhysicallyBlank { get { return Drive.IsBlank; } }
        public bool MediaHeuristicallyBlank { get { return Drive.IsBlank; } }

        public object[] SupportedMediaTypes
        {
            get { return new object[] { (int)MediaType.CDR, (int)MediaType.CDRW, (int)MediaType.DVDDASHR, (int)MediaType.DVDPLUSR, (int)MediaType.DVDPLUSRW }; }
        }

        public MediaState CurrentMediaStatus
        {
            get
            {
                if (!Drive.HasMedium)
                    return MediaState.Unknown;
                if (Drive.IsFinalized)
                    return MediaState.Finalized;
                return Drive.IsBlank ? MediaState.Blank : MediaState.Appendable;
            }
        }

        public int TotalSectorsOnMedia { get { return Drive.TotalSectors; } }

        public int FreeSectorsOnMedia
        {
            get { return Drive.IsFinalized ? 0 : Drive.TotalSectors - Drive.UsedSectors; }
        }

        public MediaType CurrentPhysicalMediaType { get { return Drive.MediumType; } }

        public int CurrentWriteSpeed
        {
            get { return _writeSpeed != 0 ? _writeSpeed : Drive.WriteSpeeds[0]; }
        }

        public object[] SupportedWriteSpeeds
        {
            get { return Array.ConvertAll(Drive.WriteSpeeds, s => (object)s); }
        }

        public void SetWriteSpeed(int RequestedSectorsPerSecond, bool RotationTypeIsPureCAV)
        {
            // RotationTypeIsPureCAV is ignored in this stub, unlike IMAPI, which keeps it as the
            // requested rotation type.
            _writeSpeed = RequestedSectorsPerSecond;
        }

        /// <summary>Earlier sessions of an appendable medium (none without a recorder).</summary>
        public object[] MultisessionInterfaces
        {
            get { return (_recorder == null || Drive.IsBlank) ? new object[0] : new object[] { Drive.DiscFolder }; }
        }

        public void CancelWrite()
        {
            _cancel = true;
        }

        public void Write(IStream data)
        {
            VirtualImageStream image = data as VirtualImageStream;
            // Only this stub's own image stream is accepted; IMAPI's Write takes any IStream that
            // holds a disc image.
            if (image == null)
                throw new ArgumentException("The stand-in burner writes images of its own file system image only.");

            VirtualDrive drive = Drive;
            _cancel = false;
            Stopwatch clock = Stopwatch.StartNew();
            int start = drive.UsedSectors;
            int count = image.SectorCount;

            Report(WriteAction.ValidatingMedia, clock, start, start, count);
            if (!IsCurrentMediaSupported(_recorder) || drive.IsFinalized)
                throw new COMException("The medium cannot be written.", VirtualDrive.E_IMAPI_DF2DATA_MEDIA_NOT_BLANK);
            if (count > FreeSectorsOnMedia)
                throw new COMException("The data does not fit on the medium.", VirtualDrive.E_IMAPI_DF2DATA_STREAM_TOO_LARGE_FOR_CURRENT_MEDIA);
            Report(WriteAction.InitializingHardware, clock, start, start, count);
            Report(WriteAction.CalibratingPower, clock, start, start, count);

            int written = 0;
            byte[] buffer = new byte[SectorsPerChunk * VirtualDrive.SectorSize];
            data.Seek(0, 0, IntPtr.Zero);
            foreach (VirtualImageStream.Entry entry in image.Entries)
            {
                string target = Path.Combine(drive.DiscFolder, entry.DiscPath);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                using (FileStream output = File.Create(target))
                {
                    long left = entry.Length;
                    long sectors = (entry.Length + VirtualDrive.SectorSize - 1) / VirtualDrive.SectorSize;
                    while (sectors > 0)
                    {
                        if (_cancel)
                            throw new COMException("The request was cancelled.", VirtualDrive.E_IMAPI_REQUEST_CANCELLED);
                        int chunk = (int)Math.Min(SectorsPerChunk, sectors);
                        data.Read(buffer, chunk * VirtualDrive.SectorSize, IntPtr.Zero);
                        output.Write(buffer, 0, (int)Math.Min(left, chunk * VirtualDrive.SectorSize));
                        left -= chunk * VirtualDrive.SectorSize;
                        sectors -= chunk;
                        written += chunk;
                        Pace(clock, written);
                        Report(WriteAction.WritingData, clock, start, start + written, count);
                    }
                }
            }

            Report(WriteAction.Finalizing, clock, start, start + written, count);
            drive.Label = image.VolumeName;
            Report(WriteAction.Completed, clock, start, start + written, count);
        }

        /// <summary>Waits until the written sectors have taken as long as the write speed says.</summary>
        void Pace(Stopwatch clock, int written)
        {
            long due = written * 1000L / CurrentWriteSpeed;
            long wait = due - clock.ElapsedMilliseconds;
            if (wait > 0)
                Thread.Sleep((int)wait);
        }

        void Report(WriteAction action, Stopwatch clock, int startLba, int lastWrittenLba, int sectorCount)
        {
            int elapsed = (int)(clock.ElapsedMilliseconds / 1000);
            int total = sectorCount / CurrentWriteSpeed;
            WriteProgress args = new WriteProgress(action, startLba, lastWrittenLba, sectorCount, elapsed, total);
            DiscFormat2Data_EventsHandler handler = Update;
            if (handler != null)
                handler(this, args);
        }

        class WriteProgress : IDiscFormat2DataEventArgs
        {
            public WriteProgress(WriteAction action, int startLba, int lastWrittenLba, int sectorCount, int elapsed, int total)
            {
                CurrentAction = action;
                StartLba = startLba;
                LastWrittenLba = lastWrittenLba;
                SectorCount = sectorCount;
                ElapsedTime = elapsed;
                TotalTime = total;
                RemainingTime = Math.Max(0, total - elapsed);
            }

            public int StartLba { get; private set; }
            public int SectorCount { get; private set; }
            public int LastWrittenLba { get; private set; }
            public int ElapsedTime { get; private set; }
            public int RemainingTime { get; private set; }
            public int TotalTime { get; private set; }
            public WriteAction CurrentAction { get; private set; }
        }
    }
}
