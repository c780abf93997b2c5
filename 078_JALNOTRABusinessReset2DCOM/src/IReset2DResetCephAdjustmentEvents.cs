/*
 * Event source interface of Reset2DCephReset. It has the same four methods with the same DispIds
 * 50 to 53 as the pan events, and only its GUID differs.
 */
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.Reset2D.COM {
    [ ComVisible( true ) ]
    [ InterfaceType( ComInterfaceType.InterfaceIsIDispatch ) ]
    [ Guid( "310876E4-0565-4A54-9758-1F9FCA1277BE" ) ]
    public interface IReset2DResetCephAdjustmentEvents {
        [ DispId( 50 ) ]
        void ResetAdjustment( );

        [ DispId( 51 ) ]
        void ResetDiaphragm( );

        [ DispId( 52 ) ]
        void SaveData( );

        [ DispId( 53 ) ]
        void Cancel( int state );
    }
}
