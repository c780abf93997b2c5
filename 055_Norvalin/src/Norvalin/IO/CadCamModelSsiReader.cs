/*
 * Holds a native SSI importer pointer and frees it on Close. FillDate turns a native string in
 * year, month, day form into a DateTime, or falls back to a given default.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Runtime.CompilerServices;

using TordaDex.IO;

namespace Norvalin.IO
{
    public unsafe class CadCamModelSsiReader : CadCamModelIO
    {
        SsiImporter* m_pImporter = null;

        readonly Dictionary<Norvalin.Isa.Domain.CadCam.CCPreparationMargin, int> m_PrepMarginMap = new Dictionary<Norvalin.Isa.Domain.CadCam.CCPreparationMargin, int>();

        public override void Close()
        {
            // The null check lets a repeated Close skip the native calls. The importer is
            // destroyed before its memory is deleted.
            if (m_pImporter != null)
            {
                NativeModule.DestroySsiImporter(m_pImporter);
                NativeModule.Delete(m_pImporter);
            }

            m_pImporter = null;

            m_OpticalImpression = null;
        }

        DateTime FillDate(DateTime defaultDate, std.NativeString* sourceDate)
        {
            string dateAsString = new string(NativeModule.GetCString(sourceDate));
			DateTime result;
			// An exact invariant-culture match means only an eight-digit yyyyMMdd string parses.
			// Any other text returns defaultDate instead of throwing.
			if (DateTime.TryParseExact(dateAsString, "yyyyMMdd",
				System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out result))
			{
				return result;
			}
			else return defaultDate;
        }
    }
}
