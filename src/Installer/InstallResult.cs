/*
 * Immutable outcome of a setup run: the numeric exit code with its exit reason and setup result,
 * all set once in the constructor.
 */
namespace taldario.PDFCreator.Setup.GUI.Installer
{
    public class InstallResult
    {
        public InstallResult(int exitCode, ExitReason exitReason, SetupResult setupResult)
        {
            ExitCode = exitCode;
            ExitReason = exitReason;
            SetupResult = setupResult;
        }

        public int ExitCode { get; }

        public ExitReason ExitReason { get; }

        public SetupResult SetupResult { get; }

        /// <summary>
        /// Renders all three values on one line as name: value pairs.
        /// </summary>
        public override string ToString()
        {
            return $"ExitCode: {ExitCode}, ExitReason: {ExitReason}, SetupResult: {SetupResult}";
        }
    }
}
