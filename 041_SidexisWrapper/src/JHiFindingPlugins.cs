/*
 * Wraps native finding and manager pointers in managed objects that the reporting side uses
 * through interfaces. FindingWrapper pairs a native finding with a short letter token derived from
 * its list position, and ToString shows that token next to the title. Sidexis is one lazily
 * created instance whose string indexer reads options by key. Disposing either wrapper only clears
 * its stored pointers and frees no native memory.
 */
using System;
using System.Runtime.CompilerServices;

using System.Windows.Forms;
using norvaLin.Utilities.Logging;

using Evvovik.Reporting;
using SidexisWrapper;

internal partial class FindingWrapper : IFinding, IDisposable
{
	#region Members 
	string m_refToken;
	unsafe CJHiDataFinding *m_pFinding;

	#endregion

	public unsafe FindingWrapper (CJHiDataFinding * pFinding, int index)
	{
		m_pFinding = pFinding;
		// The token depends only on index, so it stays fixed for the wrapper's lifetime.
		m_refToken = CreateReferenceToken( index );
	}

	// don't delete on dispose, delete it's the manager's responsibility
	#region IDisposable Members

	unsafe void Dispose_Unmanaged()
	{
		m_pFinding = null;
	}
	protected virtual void Dispose(bool disposing)
	{
		// Pointers are cleared only when disposing is true, which Dispose passes.
		if( disposing )
			Dispose_Unmanaged();
	}

	public void Dispose ()
	{
		Dispose(true);
		GC.SuppressFinalize(this);

	}

	#endregion

	public override string ToString ()
	{
		return string.Format("({0}) {1}", Reference, Title);
	}

	#region IFinding Members
	public virtual string Reference
	{
		get{
			return m_refToken;
		}
	}
	#endregion

	#region helper functions 
	static string CreateReferenceToken(int index)
	{
		int quot;
		int rem;

		// Splits the zero-based index into base-26 digits; index 0 to 25 give "a" to "z", and
		// index 27 gives quot 1, rem 1, so '`'+1 = 'a' then 'b', giving "ab"; two letters reach
		// "zz" at index 701.
		quot = index / 26;
		rem = index - (quot * 26);

		// quot is the number of preceding characters
		// rem is the actual character position (within the alphabet)

		if(quot == 0)
			return string.Format("{0}", (char)(rem+(int)'a'));

		else
			return string.Format("{1}{0}", (char)(rem+(int)'a'), (char)(quot + (int)'`'));
	}
	#endregion
}

namespace SidexisWrapper
{	
	public partial class Sidexis : ISidexis, IDisposable
	{
		public static ISidexis Instance
		{
			get 
			{
				// Created on first access and returned on every later access.
				if(s_instance == null)
				{
					s_instance = new Sidexis();
				}
				return s_instance;
			}
		}
		#region Members
		static ISidexis s_instance = null;
		#endregion

		#region Private Members
		private object m_OptionsManager;
		#endregion

		#region Construction / Destruction
		private Sidexis()
		{
		}
		private void Dispose_Unmanaged()
		{

		}
		protected virtual void Dispose(bool disposing)
		{
		}

		public void Dispose ()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion

		#region ISidexis implementation
		/// <summary>
		/// IndexerName makes this indexer appear as a property named Option to other .NET
		/// languages.
		/// </summary>
		[IndexerName("Option")]
		public virtual string this[string key]
		{
			get
			{
				return GetOption(key);
			}
		}
		#endregion
	}
}

internal partial class ImageServer : IImageServer, IDisposable
{
	#region Members 
	unsafe CJHiManagerFinding *m_pManager;
	unsafe VJHiFindingSlicer * m_pSlicer;
	unsafe CJHiDataFinding* m_pFinding;

	#endregion

	#region IDisposable Members
	public unsafe ImageServer (CJHiManagerFinding * pMananger)
	{
		m_pManager = pMananger;
		// Only the manager is supplied here; the slicer and finding pointers start null.
		m_pSlicer = null;
		m_pFinding = null;
	}

	unsafe void Dispose_Unmanaged()
	{
		m_pManager = null;
		m_pSlicer = null;
		m_pFinding = null;
	}
	protected virtual void Dispose(bool disposing)
	{
		if( disposing )
			Dispose_Unmanaged();
	}

	public void Dispose ()
	{
		Dispose(true);
		GC.SuppressFinalize(this);

	}

	#endregion

}
