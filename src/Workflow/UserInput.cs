/*
 * Carries the screen choices that SetupParamsHelper turns into setup properties.
 */
namespace taldario.PDFCreator.Setup.GUI.Workflow
{
    /// <summary>
    /// The choices the user makes in the setup's screens.
    /// </summary>
    public class UserInput
    {
        public string InstallDirectory { get; set; }

        public string ServiceUsername { get; set; }

        public string ServicePassword { get; set; }

        public bool UsesOfflineActivation { get; set; }

        public bool DisableContextMenu { get; set; }

        public bool DisableStartMenu { get; set; }

        public bool HotFolderIsSelected { get; set; }

        public bool Images2PdfIsSelected { get; set; }

        public bool DesktopShortcutIsSelected { get; set; }

        /// <summary>
        /// Get-only and made once, so a ProxySettingsViewModel built from this input edits the very
        /// object the setup arguments read.
        /// </summary>
        public ProxySettings ProxySettings { get; } = new ProxySettings();
    }
}
