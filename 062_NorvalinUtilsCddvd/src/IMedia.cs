using System;

namespace Norvalin.Utils.Cddvd
{
    /// <summary>
    /// The medium in a burner device.
    /// </summary>
    public interface IMedia : IDisposable
    {
        bool IsSupported { get; }
        bool IsBlank { get; }
        MediaType MediaType { get; }
        MediaState MediaState { get; }
        string VolumeLabel { get; set; }
        uint[] SupportedWriteSpeeds { get; }
        uint WriteSpeed { get; set; }
        /// <summary>
        /// Sizes are long so large discs fit; the unit is set by the implementing class.
        /// </summary>
        long FreeDiscSpace { get; }
        long TotalDiscSpace { get; }
    }
}
