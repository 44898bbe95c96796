/*
 * Read-only view of the edition flags that steer printer installation.
 */
namespace taldario.PDFCreator.Setup.Shared
{
    public interface IEditionProperties
    {
        bool InstallPrinter { get; }

        bool IsServerEdition { get; }
    }
}
