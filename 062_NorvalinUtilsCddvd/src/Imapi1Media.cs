/*
 * Answers IMAPI v1 media queries by reading the CDBurn object it shares with its Imapi1Device.
 * Most getters pass recorder failures through SystemUtils.Translate, so callers see the translated
 * exception. Some values are fixed: the media is always reported as supported and as CD-RW, and
 * setting the write speed does nothing.
 */
using System;
using norvaLin.Utilities.CDBurn;

namespace Norvalin.Utils.Cddvd
{
    class Imapi1Media : IMedia
    {
        #region IMedia Members

        CDBurn _cdBurn = null;

        public Imapi1Media( CDBurn cdburn )
        {
            _cdBurn = cdburn;
        }

        public bool IsSupported
        {
            get { return true; }
        }
  
        public uint[] SupportedWriteSpeeds
        {
            get 
            {
                try
                {
                    // IMAPI v1 exposes only a maximum speed, so the list always has exactly one
                    // entry.
                    uint[] speed = { _cdBurn.MaxWriteSpeed };
                    return speed;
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
                    return _cdBurn.WriteSpeed;
                }
                catch (Exception ex)
                {
                    throw SystemUtils.Translate(ex);
                }
            }
            set
            {
                // not supported in IMAPI v1 yet
            }
        }

        public MediaType MediaType
        {
            get { return MediaType.CDRW; }
        }

        public MediaState MediaState
        {
            get
            {
                try
                {
                    // The checks run in order. An unusable disc reports Damaged before writability
                    // is examined, a usable but unwritable disc reports WriteProtected, and the
                    // remaining usable, writable case reports Blank.
                    if (!_cdBurn.MediaInfo.Usable)
                        return MediaState.Damaged;

                    if (!_cdBurn.MediaInfo.Writable)
                        return MediaState.WriteProtected;

                    return MediaState.Blank;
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
                    return _cdBurn.FreeDiscSpace;
                }
                catch (Exception ex)
                {
                    throw SystemUtils.Translate(ex);
                }
            }
        }

        public long TotalDiscSpace
        {
            get { return this.FreeDiscSpace; }
        }

        public bool IsBlank
        {
            get
            {
                try
                {
                    // Reads the recorder's own blank flag, unlike MediaState. GetPreferedDevice
                    // combines this with IsSupported when choosing a device.
                    return _cdBurn.MediaInfo.Blank;
                }
                catch (Exception ex)
                {
                    throw SystemUtils.Translate(ex);
                }
            }
        }

        public string VolumeLabel
        {
            get
            {
                try
                {
                    return _cdBurn.VolumeName;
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
                    // The label is written straight to the recorder, whereas the IMAPI v2 media
                    // only stores it.
                    _cdBurn.VolumeName = value;
                }
                catch (Exception ex)
                {
                    throw SystemUtils.Translate(ex);
                }
            }
        }

        /// <summary>
        /// Nothing is released here; the shared CDBurn is closed by Imapi1Device.Dispose.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion

    }
}
