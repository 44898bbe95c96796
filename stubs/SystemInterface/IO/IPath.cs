// Stand-in for the SystemInterface library (not served by NuGet here): the path members that the setup calls.
namespace SystemInterface.IO
{
    public interface IPath
    {
        string GetTempFileName();
    }
}
