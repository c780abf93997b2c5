/*
 * Defines the dispatch-only COM contract implemented by Reset2DCephReset: clients reach each
 * member by late binding through IDispatch under its fixed DispId, so clients that call by number
 * depend on these ids staying as they are. State, DesignAreaText, StatusText, IsDebug and
 * IsInteractionEnabled are write-only here. The eight doubles can be both written and read back.
 */
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.Reset2D.COM {
    [ ComVisible( true ) ]
    [ InterfaceType( ComInterfaceType.InterfaceIsIDispatch ) ]
    [ Guid( "A032D3BC-C7C6-4CBD-AB9F-A4EA3E73FAA0" ) ]
    public interface IReset2DCephReset {
        [ DispId( 1 ) ]
        int State {
            set;
        }

        [ DispId( 2 ) ]
        string DesignAreaText {
            set;
        }

        [ DispId( 3 ) ]
        double Dx {
            get;
            set;
        }

        [ DispId( 4 ) ]
        double Dy {
            get;
            set;
        }

        [ DispId( 5 ) ]
        double Da {
            get;
            set;
        }

        [ DispId( 6 ) ]
        double Dxq {
            get;
            set;
        }

        [ DispId( 7 ) ]
        double Dyq {
            get;
            set;
        }

        [ DispId( 8 ) ]
        double Daq {
            get;
            set;
        }

        [ DispId( 9 ) ]
        double Bx {
            get;
            set;
        }

        [ DispId( 10 ) ]
        double By {
            get;
            set;
        }

        [ DispId( 11 ) ]
        string StatusText {
            set;
        }

        [ DispId( 12 ) ]
        bool IsDebug {
            set;
        }

        [ DispId( 13 ) ]
        bool IsInteractionEnabled {
            set;
        }
    }
}
