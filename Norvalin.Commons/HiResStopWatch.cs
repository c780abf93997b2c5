using System;
using System.Diagnostics;

namespace Norvalin.Commons
{
    /// <summary>
    /// A high-resolution stop watch: it runs from construction and from each reset.
    /// </summary>
    public class HiResStopWatch : IDisposable
    {
        private readonly Stopwatch m_Watch = Stopwatch.StartNew();

        /// <summary>Starts measuring again from zero.</summary>
        public void reset()
        {
            m_Watch.Restart();
        }

        /// <summary>Milliseconds since construction or the last reset.</summary>
        public double getElapsedMs()
        {
            return m_Watch.Elapsed.TotalMilliseconds;
        }

        public void Dispose()
        {
            m_Watch.Stop();
        }
    }
}
