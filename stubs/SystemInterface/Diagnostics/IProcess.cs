// Stand-in for the SystemInterface library (not served by NuGet here): the process members that the setup calls.
namespace SystemInterface.Diagnostics
{
    public interface IProcess
    {
        int ExitCode { get; }

        void WaitForExit();
    }
}
