/*
 * Reports media details for an IMAPI v2 recorder through a single MsftDiscFormat2Data writer,
 * which the constructor creates and binds to the recorder. Each query reads that writer live and
 * passes failures through SystemUtils.Translate. Sector counts are turned into bytes with a fixed
 * sector size. Write speeds are checked against the writer's own list before being set. Dispose
 * detaches and releases the COM objects and leaves the writer field null.
 */
using System;
using norvaLin.Utilities.CDBurn;

namespace Norvalin.Utils.Cddvd
{
    class Imapi2Media : IMedia
    {
        #region consts
        /// <summary>
        /// Bytes per data sector, used to convert the writer's sector counts into byte sizes.
        /// </summary>
        const int SECTOR_SIZE = 2048;
        #endregion

        #region fields
        IDiscFormat2Data _diskFromat2Data = null;
        string _volumeLabel = null;
        #endregion

        #region props
        internal IDiscFormat2Data DataWriter
        {
            get { return _diskFromat2Data; }
            set { _diskFromat2Data = value; }
        }
        #endregion

        #region ctor
        public Imapi2Media(IDiscRecorder2 recorder)
        {
            try
            {
                DataWriter = (IDiscFormat2Data)ComClasses.Create("IMAPI2.MsftDiscFormat2Data", () => new MsftDiscFormat2DataClass());
                // The writer needs a recorder bound before it can answer questions about the
                // current media, which every getter below relies on.
                DataWriter.Recorder = recorder;
            }
            catch (Exception ex)
            {
                throw SystemUtils.Translate(ex);
            }
        }
        #endregion

        #region IMedia Members
        public void Dispose()
        {
            // The recorder is detached before the writer is released, and each multisession
            // interface object is released separately.
            _diskFromat2Data.Recorder = null;

            foreach (object o in _diskFromat2Data.MultisessionInterfaces)
            {
                SystemUtils.ReleaseComObject(o);
            }

            SystemUtils.ReleaseComObject(_diskFromat2Data);
            _diskFromat2Data = null;
        }

        public MediaType MediaType
        {
            get
            {
                try
                {
                    return DataWriter.CurrentPhysicalMediaType;
                }
                catch (Exception ex)
                {
                    throw SystemUtils.Translate(ex);
                }
            }
        }

        public MediaState MediaState
        {
            get
            {
                try
                {
                    return DataWriter.CurrentMediaStatus;
                }
                catch (Exception ex)
                {
                    throw SystemUtils.Translate(ex);
                }
            }
        }

        public long FreeDiscSpace
        {
            get
            {
                try
                {
                    // The cast makes the multiplication 64-bit, so 2,300,000 free sectors give
                    // 4,710,400,000 bytes instead of wrapping past the int range.
                    long ret = DataWriter.FreeSectorsOnMedia * (long)SECTOR_SIZE;
                    return ret;
                }
                catch (Exception ex)
                {
                    throw SystemUtils.Translate(ex);
                }
            }
        }

        public long TotalDiscSpace
        {
            get
            {
                try
                {
                    return DataWriter.TotalSectorsOnMedia * (long)SECTOR_SIZE;
                }
                catch (Exception ex)
                {
                    throw SystemUtils.Translate(ex);
                }
            }
        }

        public bool IsBlank
        {
            get
            {
                try
                {
                    return DataWriter.MediaPhysicallyBlank;
                }
                catch (Exception ex)
                {
                    throw SystemUtils.Translate(ex);
                }
            }
        }

        public string VolumeLabel
        {
            // Only stored here; nothing in this class passes it to the writer.
            get { return _volumeLabel; }
            set { _volumeLabel = value; }
        }

        public bool IsSupported
        {
            get
            {
                try
                {
                    // The writer is asked about the recorder bound to it, so the answer reflects
                    // the disc currently in that drive.
                    return DataWriter.IsCurrentMediaSupported(DataWriter.Recorder);
                }
                catch (Exception ex)
                {
                    throw SystemUtils.Translate(ex);
                }
            }
        }

        public uint[] SupportedWriteSpeeds
        {
            get
            {
                try
                {
                    // The writer returns an untyped array, which is cast to int and then copied
                    // element by element into uint.
                    int[] array = SystemUtils.ArrayCast<int>(DataWriter.SupportedWriteSpeeds);
                    uint[] ret = new uint[array.Length];

                    for (int index = 0; index < array.Length; ++index)
                    {
                        ret[index] = (uint)array[index];
                    }

                    return ret;
                }
                catch (Exception ex)
                {
                    throw SystemUtils.Translate(ex);
                }
            }
        }

        public uint WriteSpeed
        {
            get
            {
                try
                {
                    return (uint)DataWriter.CurrentWriteSpeed;
                }
                catch (Exception ex)
                {
                    throw SystemUtils.Translate(ex);
                }
            }
            set
            {
                try
                {
                    bool found = false;

                    // The requested value must exactly match one of the reported speeds. If the
                    // list is 1000 and 2000, asking for 1500 throws CddvdException, which the
                    // catch below also passes through Translate.
                    foreach (int val in this.SupportedWriteSpeeds)
                    {
                        if (val == value)
                        {
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                        throw new CddvdException("The specified speed is not supported.", null);

                    // In IMAPI v2's SetWriteSpeed, the second argument false requests a rotation
                    // type other than pure CAV.
                    DataWriter.SetWriteSpeed((int)value, false);
                }
                catch (Exception ex)
                {
                    throw SystemUtils.Translate(ex);
                }
            }
        }
        #endregion
    }
}
