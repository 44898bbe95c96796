/*
 * Pins the exact wording of InstallResult's summary and of the update message naming the edition.
 */
using taldario.PDFCreator.Setup.GUI.Installer;
using Xunit;

namespace taldario.PDFCreator.Setup.GUI.Tests
{
    public class InstallTextTests
    {
        [Fact]
        public void InstallResultPutsAllValuesOnOneLine()
        {
            // Exit code, exit reason and setup result appear in that order, comma separated, enums
            // by member name.
            Assert.Equal("ExitCode: 3, ExitReason: Error, SetupResult: Failed", new InstallResult(3, ExitReason.Error, SetupResult.Failed).ToString());
        }

        [Fact]
        public void UpdatingExistingInstallationNamesTheEdition()
        {
            Assert.Equal("Updating existing installation of PDFCreator Server", new SetupRunnerTranslation().GetUpdatingExistingInstallation("Server"));
        }
    }
}
