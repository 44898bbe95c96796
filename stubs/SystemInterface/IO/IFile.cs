// Stand-in for the SystemInterface library (not served by NuGet here): the file members that the setup calls.
namespace SystemInterface.IO
{
    public interface IFile
    {
        void Copy(string sourceFileName, string destFileName, bool overwrite);

        bool Exists(string path);

        void Delete(string path);

        string ReadAllText(string path);
    }
}
