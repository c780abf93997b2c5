/*
 * Event source interface of Reset2DPanReset. Interop matches each method to the class event of the
 * same name, and Cancel hands the sink an int state.
 */
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.Reset2D.COM {
    [ ComVisible( true ) ]
    [ InterfaceType( ComInterfaceType.InterfaceIsIDispatch ) ]
    [ Guid( "CD29EC4F-0C88-4167-AB13-7DA43BC18863" ) ]
    public interface IReset2DPanResetEvents {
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
