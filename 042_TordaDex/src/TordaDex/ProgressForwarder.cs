/*
 * Holds a native IProgressEventHandler pointer alongside a CadCamModelIO source, and keeps
 * ProgressUpdateEvent subscribed to the source's ProgressUpdate event from construction until
 * Dispose(true) removes it, so the source stops raising into this object once it is disposed.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security;

namespace TordaDex
{
    internal unsafe partial class ProgressForwarder : IDisposable
    {
        private IProgressEventHandler* m_pNativeTarget;
        private Norvalin.IO.CadCamModelIO m_Source;

        public ProgressForwarder(IProgressEventHandler* pNativeTarget, Norvalin.IO.CadCamModelIO source)
        {
            m_pNativeTarget = pNativeTarget;
            m_Source = source;
            m_Source.ProgressUpdate += new Norvalin.IO.CadCamModelIO.ProgressUpdateEventHandler(ProgressUpdateEvent);
        }

        private void DetachFromSource()
        {
            // A new delegate instance still removes the one added in the constructor, because
            // delegates compare equal by target and method.
            m_Source.ProgressUpdate -= new Norvalin.IO.CadCamModelIO.ProgressUpdateEventHandler(ProgressUpdateEvent);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DetachFromSource();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
