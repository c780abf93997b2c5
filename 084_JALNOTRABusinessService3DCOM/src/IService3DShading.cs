using System.Runtime.InteropServices;

namespace JALNOTRA.Business.Service3D.COM
{
    #region Interface IService3DShading

    /// <summary>
    /// Changing this GUID changes the interface's COM identity.
    /// </summary>
    [Guid("D97C1EE4-38D8-11DF-BFED-877555D89593"),
    ComVisible(true),
    InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IService3DShading
    {
        /// <summary>
        /// Declares a COM dispatch interface of five write-only properties; with no getters, a COM
        /// client can set these values but never read them back.
        /// </summary>
        [DispId(1)]
        int State { set; }

        [DispId(2)]
        string DesignAreaText { set; }

        [DispId(3)]
        string StatusText { set; }

        [DispId(4)]
        bool IsDebug { set; }

        [DispId(5)]
        bool IsSaveDataEnabled { set; }
       
    }

    #endregion
}
