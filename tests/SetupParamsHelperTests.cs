/*
 * Pins the string GetSetupArgs builds: in each case tested the defaults lead, ADDLOCAL lists
 * MAINPROGRAM plus selected features, and the other properties follow in a fixed order as
 * NAME="value" pairs joined by spaces.
 */
using taldario.PDFCreator.Setup.GUI.Installer;
using taldario.PDFCreator.Setup.GUI.Interactions;
using taldario.PDFCreator.Setup.GUI.Workflow;
using Xunit;

namespace taldario.PDFCreator.Setup.GUI.Tests
{
    public class SetupParamsHelperTests
    {
        /// <summary>
        /// The complete output for an empty UserInput, reused as the prefix of the shorter cases.
        /// </summary>
        private const string Defaults = "ADDLOCAL=\"MAINPROGRAM\" NOINSTALLCHECK=\"1\" Reboot=\"ReallySuppress\"";

        private readonly SetupParamsHelper _setupParamsHelper = new SetupParamsHelper();

        [Fact]
        public void EverythingSelectedGivesAllProperties()
        {
            var userInput = new UserInput
            {
                InstallDirectory = @"C:\Program Files\PDFCreator",
                ServiceUsername = "service",
                ServicePassword = "secret",
                UsesOfflineActivation = true,
                DisableContextMenu = true,
                DisableStartMenu = true,
                HotFolderIsSelected = true,
                Images2PdfIsSelected = true,
                DesktopShortcutIsSelected = true
            };
            new ProxySettingsViewModel(userInput) { ProxyAddress = "proxy:8080", ProxyUsername = "user", ProxyPassword = "pass" };

            // Worked case: hot folder and Images2Pdf add their features; the desktop shortcut adds
            // DESKTOP_SHORTCUT and here also HOTFOLDER_ and IMAGES2PDF_DESKTOP_SHORTCUT; offline
            // activation becomes DISABLE_LICENSING_SERVICE, and INSTALLDIR keeps its backslashes
            // as given.
            Assert.Equal("ADDLOCAL=\"MAINPROGRAM,HOTFOLDER,IMAGES2PDF,DESKTOP_SHORTCUT,HOTFOLDER_DESKTOP_SHORTCUT,IMAGES2PDF_DESKTOP_SHORTCUT\" " +
                         "NOINSTALLCHECK=\"1\" Reboot=\"ReallySuppress\" INSTALLDIR=\"C:\\Program Files\\PDFCreator\" " +
                         "SERVICEUSERNAME=\"service\" SERVICEPASSWORD=\"secret\" PROXYNAME=\"proxy:8080\" PROXYUSERNAME=\"user\" PROXYPASSWORD=\"pass\" " +
                         "DISABLE_LICENSING_SERVICE=\"1\" NOCONTEXTMENU=\"1\" NOSTARTMENU=\"1\"",
                _setupParamsHelper.GetSetupArgs(userInput));
        }

        [Fact]
        public void EmptyInputGivesOnlyTheDefaults()
        {
            Assert.Equal(Defaults, _setupParamsHelper.GetSetupArgs(new UserInput()));
        }

        [Fact]
        public void ProxyPasswordIsEmptyWhenNullAndQuotesAreDoubled()
        {
            var userInput = new UserInput();
            new ProxySettingsViewModel(userInput) { ProxyAddress = "proxy", ProxyUsername = "do\"main" };

            // A null password is written as an empty value, and a quote inside a value is doubled,
            // do"main becoming do""main.
            Assert.Equal(Defaults + " PROXYNAME=\"proxy\" PROXYUSERNAME=\"do\"\"main\" PROXYPASSWORD=\"\"", _setupParamsHelper.GetSetupArgs(userInput));
        }

        [Fact]
        public void ServicePasswordWithoutServiceUserIsLeftOut()
        {
            // Without a service user the password is left out as well.
            Assert.Equal(Defaults, _setupParamsHelper.GetSetupArgs(new UserInput { ServicePassword = "secret" }));
        }
    }
}
