/*
 * The three ways a setup run can end: success, cancellation or error.
 */
namespace taldario.PDFCreator.Setup.GUI.Installer
{
    public enum ExitReason
    {
        Success,
        Cancelled,
        Error
    }
}
