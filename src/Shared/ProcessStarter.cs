using System.Diagnostics;
using SystemInterface.Diagnostics;
using SystemWrapper.Diagnostics;

namespace taldario.PDFCreator.Setup.Shared
{
    public class ProcessStarter : IProcessStarter
    {
        /// <summary>
        /// Starts the process as it is, with no "runas" verb, so it keeps the caller's elevation.
        /// </summary>
        public IProcess StartWithSameElevation(ProcessStartInfo startInfo)
        {
            return new ProcessWrap(Process.Start(startInfo));
        }
    }
}
