/*
 * Stores up to 50 file ID strings in fixed numbered slots, forming one block of the list that
 * DicomImportParameter splits. The internal constructor copies a window of the source list,
 * starting at a given index, into slots 1 upward. Each ID passes through SetFileID, which
 * truncates it to 100 characters. Slots beyond the end of the list stay null. The block size comes
 * from the static _NumberOfIdsPerPackage, which both this constructor and DicomImportParameter
 * read.
 */
using System.Collections.Generic;

namespace Norvalin.Isa.Domain
{
    public class FileIDPackage
    {
        #region member

        private long                           _ID;
        private int _Version;

        #region id members

        /// <summary>
        /// Fifty separate slot fields, one per position in the package. Slot n holds the ID found
        /// at source index StartIndex + n - 1.
        /// </summary>
        private string _FileID1;
        private string _FileID2;
        private string _FileID3;
        private string _FileID4;
        private string _FileID5;
        private string _FileID6;
        private string _FileID7;
        private string _FileID8;
        private string _FileID9;
        private string _FileID10;
        private string _FileID11;
        private string _FileID12;
        private string _FileID13;
        private string _FileID14;
        private string _FileID15;
        private string _FileID16;
        private string _FileID17;
        private string _FileID18;
        private string _FileID19;
        private string _FileID20;
        private string _FileID21;
        private string _FileID22;
        private string _FileID23;
        private string _FileID24;
        private string _FileID25;
        private string _FileID26;
        private string _FileID27;
        private string _FileID28;
        private string _FileID29;
        private string _FileID30;
        private string _FileID31;
        private string _FileID32;
        private string _FileID33;
        private string _FileID34;
        private string _FileID35;
        private string _FileID36;
        private string _FileID37;
        private string _FileID38;
        private string _FileID39;
        private string _FileID40;
        private string _FileID41;
        private string _FileID42;
        private string _FileID43;
        private string _FileID44;
        private string _FileID45;
        private string _FileID46;
        private string _FileID47;
        private string _FileID48;
        private string _FileID49;
        private string _FileID50;
        #endregion
        #endregion

        #region properties

        /// <summary>
        /// Read-only here; nothing in this class assigns _ID.
        /// </summary>
        public virtual long ID
        {
            get { return _ID; }
        }
        #endregion

        /// <summary>
        /// Fills no slots, leaving all fifty null.
        /// </summary>
        protected FileIDPackage ( ) { }

        /// <summary>
        /// A null list throws as soon as list.Count is read in the loop condition.
        /// </summary>
        internal FileIDPackage ( IList<string> list, int StartIndex )
        {
            // The loop bound is the smaller of StartIndex + 50 and list.Count, so the last block
            // stops at the list end. For a 120-item list with StartIndex 100, indexes 100 to 119
            // go into slots 1 to 20 and slots 21 to 50 stay null. A StartIndex at or past
            // list.Count copies nothing.
            for ( int i = StartIndex ; i < System.Math.Min ( StartIndex + _NumberOfIdsPerPackage, list.Count ) ; i++ )
            {
                // i - StartIndex + 1 turns the zero-based source index into the one-based slot
                // number that SetFileID expects; source index 53 in the block starting at 50 lands
                // in slot 4.
                SetFileID ( i - StartIndex + 1, list[ i ] );
            }
        }

        /// <summary>
        /// Truncates the value to 100 characters (null stays null) before choosing the slot. A slot
        /// number outside 1 to 50 matches no case, so the value is dropped without any error.
        /// </summary>
        private void SetFileID ( int i, string value )
        {
            string vval = GlobalDefs.GetLengthCheckedValue ( value, GlobalDefs.Length100 );
            switch ( i )
            {
                // Cases 1 to 50 map one-to-one onto _FileID1 to _FileID50, and each returns right
                // after its single assignment.
                case 1:
                    _FileID1 = vval;
                    return;
                case 2:
                    _FileID2 = vval;
                    return;
                case 3:
                    _FileID3 = vval;
                    return;
                case 4:
                    _FileID4 = vval;
                    return;
                case 5:
                    _FileID5 = vval;
                    return;
                case 6:
                    _FileID6 = vval;
                    return;
                case 7:
                    _FileID7 = vval;
                    return;
                case 8:
                    _FileID8 = vval;
                    return;
                case 9:
                    _FileID9 = vval;
                    return;
                case 10:
                    _FileID10 = vval;
                    return;
                case 11:
                    _FileID11 = vval;
                    return;
                case 12:
                    _FileID12 = vval;
                    return;
                case 13:
                    _FileID13 = vval;
                    return;
                case 14:
                    _FileID14 = vval;
                    return;
                case 15:
                    _FileID15 = vval;
                    return;
                case 16:
                    _FileID16 = vval;
                    return;
                case 17:
                    _FileID17 = vval;
                    return;
                case 18:
                    _FileID18 = vval;
                    return;
                case 19:
                    _FileID19 = vval;
                    return;
                case 20:
                    _FileID20 = vval;
                    return;
                case 21:
                    _FileID21 = vval;
                    return;
                case 22:
                    _FileID22 = vval;
                    return;
                case 23:
                    _FileID23 = vval;
                    return;
                case 24:
                    _FileID24 = vval;
                    return;
                case 25:
                    _FileID25 = vval;
                    return;
                case 26:
                    _FileID26 = vval;
                    return;
                case 27:
                    _FileID27 = vval;
                    return;
                case 28:
                    _FileID28 = vval;
                    return;
                case 29:
                    _FileID29 = vval;
                    return;
                case 30:
                    _FileID30 = vval;
                    return;
                case 31:
                    _FileID31 = vval;
                    return;
                case 32:
                    _FileID32 = vval;
                    return;
                case 33:
                    _FileID33 = vval;
                    return;
                case 34:
                    _FileID34 = vval;
                    return;
                case 35:
                    _FileID35 = vval;
                    return;
                case 36:
                    _FileID36 = vval;
                    return;
                case 37:
                    _FileID37 = vval;
                    return;
                case 38:
                    _FileID38 = vval;
                    return;
                case 39:
                    _FileID39 = vval;
                    return;
                case 40:
                    _FileID40 = vval;
                    return;
                case 41:
                    _FileID41 = vval;
                    return;
                case 42:
                    _FileID42 = vval;
                    return;
                case 43:
                    _FileID43 = vval;
                    return;
                case 44:
                    _FileID44 = vval;
                    return;
                case 45:
                    _FileID45 = vval;
                    return;
                case 46:
                    _FileID46 = vval;
                    return;
                case 47:
                    _FileID47 = vval;
                    return;
                case 48:
                    _FileID48 = vval;
                    return;
                case 49:
                    _FileID49 = vval;
                    return;
                case 50:
                    _FileID50 = vval;
                    return;
            }
        }

        /// <summary>
        /// Block size used both by the constructor loop and by DicomImportParameter's package
        /// count. It is a mutable static field. Since SetFileID has only 50 cases, a value above 50
        /// would make IDs beyond slot 50 be dropped.
        /// </summary>
        internal static int _NumberOfIdsPerPackage = 50;
    }
}
