/*
 * Declares the dispatch-only COM contract implemented by Reset2DPanReset, where each member is
 * reached through IDispatch under a fixed DispId. It matches the ceph contract at DispIds 1 to 5
 * and at Bx and By (9 and 10). It puts A1, A2 and C1 where that contract has Dxq, Dyq and Daq, and
 * adds Bf and Bw as 11 and 12. This moves StatusText, IsDebug and IsInteractionEnabled to 13 to
 * 15, and TurnUnitOffset comes last as 16. Only the doubles are readable.
 */
using System.Runtime.InteropServices;

namespace JALNOTRA.Business.Reset2D.COM {
    [ ComVisible( true ) ]
    [ InterfaceType( ComInterfaceType.InterfaceIsIDispatch ) ]
    [ Guid( "436CAA89-6054-4076-9B76-D5776D389608" ) ]
    public interface IReset2DPanReset {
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
        double A1 {
            get;
            set;
        }

        [ DispId( 7 ) ]
        double A2 {
            get;
            set;
        }

        [ DispId( 8 ) ]
        double C1 {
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
        double Bf {
            get;
            set;
        }

        [ DispId( 12 ) ]
        double Bw {
            get;
            set;
        }

        [ DispId( 13 ) ]
        string StatusText {
            set;
        }

        [ DispId( 14 ) ]
        bool IsDebug {
            set;
        }

        [ DispId( 15 ) ]
        bool IsInteractionEnabled {
            set;
        }

        [ DispId( 16 ) ]
        double TurnUnitOffset {
            get;
            set;
        }
    }
}
