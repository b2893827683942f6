/*
 * Stopwatch built on the Windows high-resolution performance counter. Timing starts when the
 * object is created, and Start restarts it. Stop freezes the elapsed seconds in m_elapsed; until
 * then, the Get methods read the counter live, and afterwards they return the frozen value.
 * FormatString divides a total time by a count and picks s, ms, µs or ns so the printed figure
 * stays readable, and the StopMessage and Trace helpers combine stopping with that formatting.
 */
namespace IxbeRia.Utilities
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;

    public class MeasTime
    {
        /// <summary>
        /// Counter ticks per second; read once and used as the divisor in every conversion to
        /// seconds.
        /// </summary>
        protected long m_i64Frequency;
        /// <summary>
        /// Counter value taken at construction or at the last Start; elapsed time is always
        /// measured from here.
        /// </summary>
        protected long m_i64Start;
        protected bool m_isRunning;
        /// <summary>
        /// Seconds captured by the last Stop; reset to 0 by Start.
        /// </summary>
        protected double m_elapsed;

        [DllImport("KERNEL32")]
        private static extern bool QueryPerformanceCounter(ref Int64 nPfCt);

        [DllImport("KERNEL32")]
        private static extern bool QueryPerformanceFrequency(ref Int64 nPfFreq);

        /// <summary>
        /// Constructor
        /// </summary> 
        public MeasTime()
        {
            // Get counter ticks per second
            QueryPerformanceFrequency(ref m_i64Frequency);
            // Get current time base value
            m_i64Start = (Int64)0;
            QueryPerformanceCounter(ref m_i64Start);
            // The constructor starts timing at once, so an object can be stopped without calling
            // Start first.
            m_isRunning = true;
        }
        /// <returns>true if it is running</returns>
        public bool IsRunning()
        {
            return m_isRunning;
        }
        public void Start()
        {
            QueryPerformanceCounter(ref m_i64Start);
            m_isRunning = true;
            // Clears the old result so a running watch never reports stale frozen time.
            m_elapsed = 0.0;
        }
        /// <returns>elapsed time [s]</returns>
        public double Stop()
        {
            // Only the first Stop after a start reads the counter; repeated calls return the same
            // stored value.
            if (m_isRunning)
            {
                m_isRunning = false;

                Int64 i64Current = (Int64)0;
                QueryPerformanceCounter(ref i64Current);
                //Calc difference and convert to seconds
                m_elapsed = (double)(i64Current - m_i64Start) / (double)m_i64Frequency;
            }
            return m_elapsed;
        }
        /// <returns>elapsed secs since last Start() or Stop()</returns>
        public double GetElapsedSeconds()
        {
            double elapsed = 0;
            if (m_isRunning)
            {
                //get current time
                Int64 i64Current = (Int64)0;
                QueryPerformanceCounter(ref i64Current);
                //Calc difference and convert to seconds
                elapsed = (double)(i64Current - m_i64Start) / (double)m_i64Frequency;
            }
            else
            {
                elapsed = m_elapsed;
            }
            return elapsed;
        }

        /// <returns>elapsed milli secs since last Start() or Stop()</returns>
        public double GetElapsedMilliseconds()
        {
            double elapsed = 0;
            if (m_isRunning)
            {
                //get current time
                Int64 i64Current = (Int64)0;
                QueryPerformanceCounter(ref i64Current);
                //Calc difference and convert to milliseconds
                elapsed = (double)(i64Current - m_i64Start) / (double)m_i64Frequency * 1000.0;
            }
            else
            {
                elapsed = m_elapsed * 1000.0;
            }
            return elapsed;
        }

        /// <summary>
        /// Stops and returns formatted string with average time for count
        /// </summary>
        /// <param name="count">for average time. if 1 -> not shown as average</param>
        /// <param name="message">postfix of returned message</param>
        /// <returns>formatted string with average time</returns>
        public string StopMessage(int count, string message)
        {
            double elapsed = Stop();

            return FormatString(count, message, elapsed);
        }

        /// <summary>
        /// Stops and returns formatted string with overall time
        /// </summary>
        /// <param name="message">postfix of returned message</param>
        /// <returns>formatted string with average time</returns>
        public string StopMessage(string message)
        {
            double elapsed = Stop();

            return FormatString(1, message, elapsed);
        }

        /// <summary>
        /// Format count and total time
        /// </summary>
        /// <param name="seconds">elapsed time</param>
        /// <returns>formatted string with average time</returns>
        public string FormatString(long count, string message, double seconds)
        {
            // Average per run: a total of 0.0045 s over a count of 3 gives 0.0015 s, which falls
            // in the ms branch and prints "1.5 ms".
            double timeInSeconds = seconds / count;

            StringBuilder sb = new StringBuilder();

            string text = message;
            // A separating space is added only when a message is present; with a null or empty
            // message, the output starts with the number.
            if (text != null && text.Length > 0) text += " ";

            // The thresholds are strict, so exactly 1 s prints as "1000.0 ms" and exactly 1 ms
            // prints as "1000 µs".
            if (timeInSeconds > 1)
            {
                sb.AppendFormat("{0}{1:F1} s", text, timeInSeconds);
            }
            else if (timeInSeconds > 0.001)
            {
                sb.AppendFormat("{0}{1:F1} ms", text, timeInSeconds * 1000.0);
            }
            else if (timeInSeconds > 0.000001)
            {
                sb.AppendFormat("{0}{1:F0} µs", text, timeInSeconds * 1000000.0);
            }
            else
            {
                sb.AppendFormat("{0}{1:F0} ns", text, timeInSeconds * 1000000000.0);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Display count, msg and total time on debug trace
        /// </summary>
        /// <param name="seconds">elapsed time</param>
        public void Trace(long count, string message, double seconds)
        {
            // Only formats and writes the given time; unlike TraceStop, it does not touch the
            // stopwatch.
            System.Diagnostics.Trace.WriteLine(FormatString(count, message, seconds));
        }

        public void TraceStop(long count, string message)
        {
            // Stops the watch as a side effect; a second call reports the same frozen time.
            System.Diagnostics.Trace.WriteLine(FormatString(count, message, Stop()));
        }
    }
}
