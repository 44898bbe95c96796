/*
 * Pass-or-fail outcome of a setup run, reported beside the exit reason.
 */
namespace taldario.PDFCreator.Setup.GUI.Installer
{
    public enum SetupResult
    {
        Success,
        Failed
    }
}
