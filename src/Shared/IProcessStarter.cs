/*
 * Starts a process at the caller's elevation, returning a waitable IProcess.
 */
using System.Diagnostics;
using SystemInterface.Diagnostics;

namespace taldario.PDFCreator.Setup.Shared
{
    public interface IProcessStarter
    {
        IProcess StartWithSameElevation(ProcessStartInfo startInfo);
    }
}
