// Stand-in for the Chilkat component licence check. UnlockComponent answers false for every code;
// only the test assembly (InternalsVisibleTo) can open it for its own calls.
namespace Chilkat
{
    internal static class Licence
    {
        internal static bool Opened = false;
    }

    public class PercentDoneEventArgs : System.EventArgs
    {
        public PercentDoneEventArgs(int percentDone)
        {
            PercentDone = percentDone;
        }

        public int PercentDone { get; private set; }
    }
}
