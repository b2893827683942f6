/*
 * Sends a trace string to an external debug window that is found by its window class name. The
 * text is placed in a global atom, and the atom's handle travels in a user window message. The
 * atom is deleted once the synchronous send returns.
 */
using System.Runtime.InteropServices;

namespace IxbeRia.Utilities
{
    internal class ObbevikTrace
    {
        private const int WM_USER = 0x400;

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(int _WindowHandler, int _WM_USER, int _data, int _id);
        [DllImport("user32.dll", EntryPoint = "FindWindow")]
        private static extern int FindWindow(string _ClassName, string _WindowName);

        [DllImport("kernel32.dll", EntryPoint = "GlobalAddAtomA")]
        private static extern int GlobalAddAtomA(string lpString);
        [DllImport("kernel32.dll", EntryPoint = "GlobalDeleteAtom")] // from kernel32.
        private static extern int GlobalDeleteAtom(int atom);

        public ObbevikTrace()
        {
        }
        //
        // Function
        //

        public void SendTrace(string message)
        {
            // If no window of that class exists, the message is dropped silently.
            int windowHandler = FindWindow("CwDbWin", null);
            if (windowHandler == 0)
                return;
            // A global atom can carry text across processes; creating it fails for strings longer
            // than 255 characters, and then nothing is sent.
            int iHandle = GlobalAddAtomA(message);
            if (iHandle == 0)
                return;
            // 1024 equals WM_USER; the atom handle goes in the first message parameter and the
            // second is zero. SendMessage waits for the receiver, so the atom can be deleted right
            // after.
            SendMessage(windowHandler, 1024 + 500/*AIM_OUTPUTDEBUGSTRING*/, (int)iHandle, 0);
            GlobalDeleteAtom(iHandle);
        }
    }
}
