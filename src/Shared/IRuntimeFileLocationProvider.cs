/*
 * Gives the path of the PrinterHelper executable that ships with the setup.
 */
namespace taldario.PDFCreator.Setup.Shared
{
    public interface IRuntimeFileLocationProvider
    {
        string PrinterHelperPath { get; }
    }
}
