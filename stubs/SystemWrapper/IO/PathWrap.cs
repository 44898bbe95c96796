// Stand-in for the SystemWrapper library (not served by NuGet here): hands on to System.IO.Path.
using System.IO;
using SystemInterface.IO;

namespace SystemWrapper.IO
{
    public class PathWrap : IPath
    {
        public string GetTempFileName()
        {
            return Path.GetTempFileName();
        }
    }
}
