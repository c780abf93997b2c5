/*
 * Declares a COM dispatch interface with the same five set-only properties and dispatch IDs 1 to 5
 * as IService3DShading, under its own GUID.
 */
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.Service3D.COM
{
    #region Interface IService3DShading5x5

    [Guid("13509CEA-652A-4162-A13F-DE9BE91C65AE"), ComVisible(true),
    InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IService3DShading5x5
    {
        /// <summary>
        /// No getters are declared, so values written here cannot be read back through this
        /// interface.
        /// </summary>
        [DispId(1)]
        int State { set; }

        [DispId(2)]
        string DesignAreaText
        {
            set;
        }

        [DispId(3)]
        string StatusText { set; }

        [DispId(4)]
        bool IsDebug { set; }
        

        [DispId(5)]
        bool IsSaveDataEnabled { set; }        
    }

    #endregion
}
