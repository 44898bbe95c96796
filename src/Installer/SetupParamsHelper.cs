/*
 * Builds the Windows Installer property string from the user's choices. GetSetupArgs always sets
 * ADDLOCAL, NOINSTALLCHECK and Reboot, adds optional properties only for non-empty or enabled
 * inputs, then renders each entry as NAME="value", separated by spaces.
 */
using System.Collections.Generic;
using System.Linq;
using taldario.PDFCreator.Setup.GUI.Workflow;

namespace taldario.PDFCreator.Setup.GUI.Installer
{
    public class SetupParamsHelper : ISetupParamsHelper
    {
        public string GetSetupArgs(UserInput userInput)
        {
            var parameters = new Dictionary<string, string>();

            parameters["ADDLOCAL"] = BuildSetupComponentsString(userInput);

            parameters["NOINSTALLCHECK"] = "1"; // Activate Neverinstall for PDFCreator
            // ReallySuppress keeps Windows Installer from rebooting during the run.
            parameters["Reboot"] = "ReallySuppress";

            // Installation directory
            if (!string.IsNullOrEmpty(userInput.InstallDirectory))
                parameters["INSTALLDIR"] = userInput.InstallDirectory;

            // Service user account 
            if (!string.IsNullOrEmpty(userInput.ServiceUsername))
                parameters["SERVICEUSERNAME"] = userInput.ServiceUsername;
            // Service user account password
            if (!string.IsNullOrEmpty(userInput.ServiceUsername) && !string.IsNullOrEmpty(userInput.ServicePassword))
                parameters["SERVICEPASSWORD"] = userInput.ServicePassword;

            // Proxy address
            if (!string.IsNullOrEmpty(userInput.ProxySettings.ProxyAddress))
            {
                parameters["PROXYNAME"] = userInput.ProxySettings.ProxyAddress;

                // Proxy credentials go out only with a username; a null ProxyPassword is rendered
                // as an empty quoted value.
                if (!string.IsNullOrEmpty(userInput.ProxySettings.ProxyUsername))
                {
                    parameters["PROXYUSERNAME"] = userInput.ProxySettings.ProxyUsername;
                    parameters["PROXYPASSWORD"] = userInput.ProxySettings.ProxyPassword;
                }
            }

            if (userInput.UsesOfflineActivation)
                parameters["DISABLE_LICENSING_SERVICE"] = "1";

            // Deactivate Context Menu
            if (userInput.DisableContextMenu)
                parameters["NOCONTEXTMENU"] = "1";

            // Deactivate Start Menu Folder
            if (userInput.DisableStartMenu)
                parameters["NOSTARTMENU"] = "1";

            // Inner quotes are doubled and null becomes empty, so a value a"b is written as
            // KEY="a""b".
            var keyValuePairs = parameters.Select(p => p.Key + "=\"" + (p.Value ?? "").Replace("\"", "\"\"") + "\"");

            return string.Join(" ", keyValuePairs);
        }

        private static string BuildSetupComponentsString(UserInput userInput)
        {
            // MAINPROGRAM is always included, and each combined shortcut needs both its feature
            // and the desktop shortcut: hot folder plus shortcut gives
            // MAINPROGRAM,HOTFOLDER,DESKTOP_SHORTCUT,HOTFOLDER_DESKTOP_SHORTCUT.
            return "MAINPROGRAM" +
                   (userInput.HotFolderIsSelected ? ",HOTFOLDER" : "") +
                   (userInput.Images2PdfIsSelected ? ",IMAGES2PDF" : "") +
                   (userInput.DesktopShortcutIsSelected ? ",DESKTOP_SHORTCUT" : "") +
                   ((userInput.HotFolderIsSelected && userInput.DesktopShortcutIsSelected) ? ",HOTFOLDER_DESKTOP_SHORTCUT" : "") +
                   ((userInput.Images2PdfIsSelected && userInput.DesktopShortcutIsSelected) ? ",IMAGES2PDF_DESKTOP_SHORTCUT" : "");
        }
    }
}
