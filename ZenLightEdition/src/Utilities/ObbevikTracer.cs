/*
 * Static front end that turns trace calls into text and hands it to one shared ObbevikTrace instance.
 * Object overloads use ToString, line variants append a newline, and format variants build the
 * text with StringBuilder.AppendFormat. The time-interval helpers render a duration given in
 * seconds, choosing the unit by its size.
 */
using System.Text;

namespace IxbeRia.Utilities
{
	public static class ObbevikTracer
	{
        private static ObbevikTrace writer = new ObbevikTrace();

        //
        // Functions
        //

        public static void Write(string message)
        {
            writer.SendTrace(message);
        }

        public static void Write( object o )
		{
            // A null argument throws on ToString.
            ObbevikTracer.Write( o.ToString() );
		}

        public static void WriteLine(string message)
        {
            ObbevikTracer.Write(message + "\n");
        }

		public static void WriteLine( object o )
		{
            ObbevikTracer.WriteLine( o.ToString() );
		}

		public static void Write( string format, params object[] args )
		{
			StringBuilder builder = new StringBuilder();
			builder.AppendFormat( format, args );
			// The StringBuilder binds to the object overload, which turns it into text through
			// ToString.
			ObbevikTracer.Write( builder );
		}
        
		public static void WriteLine( string format, params object[] args )
		{
			StringBuilder builder = new StringBuilder();
			builder.AppendFormat( format, args );
            builder.Append("\n");
			ObbevikTracer.Write( builder );
		}
		
		public static string FormatTimeInterval( string message, double seconds )
		{
			double dSeconds = (double)seconds;

			StringBuilder builder = new StringBuilder();

			string interval = message;
			// A null or empty message adds no prefix; otherwise a space separates the message from
			// the number.
			if (interval != null)
				if (interval.Length > 0)
					interval += " ";

			// Units are chosen by thresholds: 2.5 gives "2.50 s", 0.0042 gives "4.2 ms" and
			// 0.000025 gives "25 µs". Anything at or below 1e-6, including zero and negative
			// values, is shown in ns. With message "Load", 2.5 gives "Load 2.50 s".
			if( dSeconds > 1 )
			{
                builder.AppendFormat("{0}{1:N} s", interval, dSeconds);
			}
            else if (dSeconds > 1e-3)
			{
                builder.AppendFormat("{0}{1:F1} ms", interval, dSeconds * 1000.0);
			}
            else if (dSeconds > 1e-6)
            {
                builder.AppendFormat("{0}{1:F0} µs", interval, dSeconds * 1000000.0);
            }
            else
			{
                builder.AppendFormat("{0}{1:F0} ns", interval, dSeconds * 1000000000.0);
			}

			return builder.ToString();
		}

		public static void WriteTimeInterval( string message, double seconds )
		{
			ObbevikTracer.Write( ObbevikTracer.FormatTimeInterval( message, seconds ) );
		}
		
		public static void WriteLineTimeInterval( string message, double seconds )
		{
			ObbevikTracer.WriteLine( ObbevikTracer.FormatTimeInterval( message, seconds ) );
		}
	}
}
