/*
 * Declares the dispatch callbacks a COM client receives from Reset3D, with DispIds 50 to 52
 * matched to Reset3D's events of the same names.
 */
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.Reset3D.COM
{
    [Guid("2D042BA5-4619-45D5-A0C0-C49F9FD55E4A")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface IReset3DEvents
    {
        [DispId(50)]
        void ResetAdjustment();

        [DispId(51)]
        void SaveData();

        [DispId(52)]
        void Cancel(int state);
    }
}
