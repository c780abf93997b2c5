/*
 * Defines a base class for loading CAD/CAM model data. Derived classes implement opening, closing,
 * reading meta information and returning native triangle meshes. The base class keeps a progress
 * event and a native block that the constructor creates. Disposing the object calls Close and then
 * frees that block.
 */
using Norvalin.Isa.Domain.CadCam;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Norvalin.IO
{
	public abstract class CadCamModelIO : IDisposable
	{
		public delegate void ProgressUpdateEventHandler(int currentProgress, int totalCount);

		/// <summary>
		/// Backing delegate for ProgressUpdate; add and remove are synchronized on the instance so
		/// that concurrent subscriptions do not lose handlers.
		/// </summary>
		private ProgressUpdateEventHandler ProgressUpdateEvent;

		protected string m_szFileName;

		protected CCOpticalImpression m_OpticalImpression;

		protected unsafe TordaDex.x* m_pProgressUpdate;

		public event ProgressUpdateEventHandler ProgressUpdate
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				ProgressUpdateEvent = (ProgressUpdateEventHandler)Delegate.Combine(ProgressUpdateEvent, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				ProgressUpdateEvent = (ProgressUpdateEventHandler)Delegate.Remove(ProgressUpdateEvent, value);
			}
		}

		public abstract void Open(params string[] filenames);

		public abstract void Close();

		public abstract CCOpticalImpression LoadMetaInfo();

		public unsafe abstract TriangleMeshFloat* LoadPreparation();

		public unsafe abstract TriangleMeshFloat* LoadRestauration(int index);

		public unsafe abstract TriangleMeshFloat* LoadPreparationMargin(CCPreparationMargin prepMargin);

		[SpecialName]
		protected void raise_ProgressUpdate(int value0, int value1)
		{
			// Copies the delegate to a local so that a handler removed between the null check and
			// the call cannot cause a null invocation.
			ProgressUpdateEventHandler progressUpdateEvent = ProgressUpdateEvent;
			if (progressUpdateEvent != null)
			{
				progressUpdateEvent(value0, value1);
			}
		}

		/// <summary>
		/// Public, overridable counterpart of raise_ProgressUpdate with the same null-checked call.
		/// </summary>
		public virtual void RaiseProgressUpdateEvent(int currentProgress, int totalCount)
		{
			ProgressUpdateEventHandler progressUpdateEvent = ProgressUpdateEvent;
			if (progressUpdateEvent != null)
			{
				progressUpdateEvent(currentProgress, totalCount);
			}
		}

		protected unsafe CadCamModelIO()
		{
			// Requests an 8-byte native block. Because flag is set only after Module1.pz returns,
			// the finally deletes the block if that call throws. If the block is null,
			// m_pProgressUpdate stays null and dispose skips the cleanup.
			TordaDex.x* ptr = (TordaDex.x*)Module1.@new(8u);
			bool flag = false;
			TordaDex.x* progressUpdate;
			try
			{
				if (ptr != null)
				{
					progressUpdate = Module1.pz(ptr, this);
				}
				else
				{
					progressUpdate = null;
				}
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					Module1.delete((void*)ptr);
				}
			}
			m_pProgressUpdate = progressUpdate;
		}

		/// <summary>
		/// The disposing flag is not read, so both paths run the same cleanup.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			dispose();
		}

		private void destroy()
		{
			dispose();
		}

		private unsafe void dispose()
		{
			// Close runs before the null check, so each dispose calls Close even when the block is
			// already released.
			Close();
			TordaDex.x* ptr = m_pProgressUpdate;
			if (ptr != null)
			{
				// Bytes 4 to 7 of the block hold a GCHandle as a 32-bit int. The handle is freed
				// and zeroed before the block itself is deleted.
				bx* ptr2 = (bx*)((byte*)ptr + 4);
				IntPtr handlePtr = new IntPtr(*(int*)ptr2);
				GCHandle handle = (GCHandle)handlePtr;
				handle.Free();
				*(int*)ptr2 = 0;
				Module1.delete((void*)ptr);
			}
			// Cleared so that a later dispose skips the release.
			m_pProgressUpdate = null;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
