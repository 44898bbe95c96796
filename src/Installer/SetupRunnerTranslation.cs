/*
 * Default English texts for the setup runner's progress steps, exposed through properties that
 * callers can only read.
 */
using Translatable;

namespace taldario.PDFCreator.Setup.GUI.Installer
{
    public class SetupRunnerTranslation : ITranslatable
    {
        public string InstallingPrinter { get; private set; } = "Installing printer";

        /// <summary>
        /// Kept private so callers go through GetUpdatingExistingInstallation; with edition
        /// Professional it yields Updating existing installation of PDFCreator Professional, while
        /// a text holding {1} would make string.Format throw FormatException.
        /// </summary>
        private string UpdatingExistingInstallation { get; set; } = "Updating existing installation of PDFCreator {0}";

        public string GetUpdatingExistingInstallation(string editionName)
        {
            return string.Format(UpdatingExistingInstallation, editionName);
        }

        public string InstallingApplication { get; private set; } = "Installing application";

        public string BackupSettingsAndPrinters { get; private set; } = "Creating a backup of all settings and printers";

        public string UninstallingApplication { get; private set; } = "Uninstalling application";
    }
}
