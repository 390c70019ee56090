// Stand-in for the Chilkat component licence check, which UnlockComponent answers false for every
// code (only the test assembly, through InternalsVisibleTo, can open it for its own calls), and
// for Chilkat.PercentDoneEventArgs, the argument of SFtp.OnPercentDone.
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
