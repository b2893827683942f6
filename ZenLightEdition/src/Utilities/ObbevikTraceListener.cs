using System.Diagnostics;

namespace IxbeRia.Utilities
{
    /// <summary>
    /// Trace listener that forwards Write and WriteLine calls to ObbevikTracer, so ordinary
    /// System.Diagnostics trace output reaches the debug window.
    /// </summary>
    public class ObbevikTraceListener : TraceListener
    {
        //
        // Functions
        //

        public override void Write( string message )
        {
            ObbevikTracer.Write( message );
        }

        public override void Write( object o )
        {
            ObbevikTracer.Write( o );
        }

        public override void WriteLine( string message )
        {
            ObbevikTracer.WriteLine( message );
        }
    }
}
