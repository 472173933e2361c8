/*
 * Times an interval with the Windows high-resolution performance counter: the constructor reads
 * the tick frequency and throws Win32Exception if it is unavailable, Start and Stop record raw
 * tick counts, and Duration turns their difference into seconds.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace BRAVOLIA.Common.Utils
{
    public class PerfCounter
    {
        long freq;
        long startTime;
        long stopTime;

        [DllImport("Kernel32.dll")]
        private static extern bool QueryPerformanceFrequency(out long lpFrequency);

        [DllImport("Kernel32.dll")]
        private static extern bool QueryPerformanceCounter(out long lpPerformanceCount);


        public PerfCounter(bool startTimer)
        {
            startTime = 0;
            stopTime = 0;
            if (!QueryPerformanceFrequency(out freq))
            {
                throw new Win32Exception();
            }

            if (startTimer) Start();
        }

        public void Stop()
        {
            QueryPerformanceCounter(out stopTime);
        }

        public void Start()
        {
            System.Threading.Thread.Sleep(0);
            QueryPerformanceCounter(out startTime);
        }

        public double Duration
        {
            // Seconds are the tick difference divided by ticks per second; e.g. 2,500,000 ticks at
            // a 10,000,000 Hz frequency gives 0.25.
            get { return (double)(stopTime - startTime) / (double)(freq); }
        }
    }
}
