/*
 * A static facade over two shared adapter instances. ViewStatus conversion to and from XML goes
 * through one ViewStatusAdapter, and Finding list conversion goes through one FindingsAdapter.
 * Both are created once by static field initialisers and reused for every call, including calls
 * from different threads.
 */
using System.Collections.Generic;

namespace Norvalin.Isa.Domain
{
    public class GalileosDataAdapter
    {
        #region member
        private static ViewStatusAdapter _vsAdapter = new ViewStatusAdapter ();
        private static FindingsAdapter   _findingsAdapter = new FindingsAdapter();
        #endregion
     
        #region static methods
        public static void UpdateFromGalileosXML ( ViewStatus viewStatus, string szGalileosXML )
        {
            _vsAdapter.UpdateFromGalileosXML ( viewStatus, szGalileosXML );          
        }

        public static string ToGalileosXML ( ViewStatus viewStatus )
        {
           return _vsAdapter.ToGalileosXML ( viewStatus );
        }

        public static string ToGalileosXML ( IList<Finding> findings )
        {
            return _findingsAdapter.ToGalileosXML ( findings );
        }

        public static IList<Finding> GetFindingsFromGalileosXML ( string szGalileosXML )
        {
            return _findingsAdapter.FromGalileosXML(szGalileosXML);
        }
        
        #endregion
    }

}
