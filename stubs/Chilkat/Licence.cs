// Stand-in for the Chilkat component licence check, which UnlockComponent answers false for every
// code (only the test assembly, through InternalsVisibleTo, can open it for its own calls).
namespace Chilkat
{
    internal static class Licence
    {
        internal static bool Opened = false;
    }
}
