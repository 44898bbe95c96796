/*
 * Runs PrinterInstaller with the PrinterHelper.exe found beside the test binaries, then checks the
 * printers left under the registry's Printers key and the helper arguments logged through NLog.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Win32;
using NLog;
using NLog.Targets;
using SystemWrapper.IO;
using taldario.PDFCreator.Setup.GUI.Installer;
using taldario.PDFCreator.Setup.Shared;
using Xunit;

namespace taldario.PDFCreator.Setup.GUI.Tests
{
    /// <summary>
    /// Runs the stand-in PrinterHelper.exe; its printers are keys in the registry that MONO_REGISTRY_PATH points at.
    /// </summary>
    public class PrinterInstallerTests : IDisposable
    {
        /// <summary>
        /// Every printer name a test may create; Dispose removes each so that an exact printer list
        /// in the next test is not thrown off.
        /// </summary>
        private static readonly string[] PrinterNames = { "PDFCreator", "Invoices", "Team \"A\" Printer", "Back Slash" };

        private readonly string _installDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly MemoryTarget _log = new MemoryTarget { Layout = "${message}" };
        private readonly PrinterHelper _printerHelper = new PrinterHelper();

        public PrinterInstallerTests()
        {
            Directory.CreateDirectory(_installDir);
            // Only the file's existence matters; the repair test deletes it to make the helper's
            // first run fail.
            File.WriteAllText(Path.Combine(_installDir, "PDFCreator-cli.exe"), "");
            // Replaces any earlier NLog configuration, so only this test's messages land in _log.
            LogManager.Setup().LoadConfiguration(config => config.ForLogger().WriteTo(_log));
        }

        public void Dispose()
        {
            // Opened writable so subkeys can be deleted; false keeps DeleteSubKeyTree from
            // throwing on a name that was never created.
            using (var printers = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Print\Printers", true))
                foreach (var printerName in PrinterNames)
                    printers?.DeleteSubKeyTree(printerName, false);
            Directory.Delete(_installDir, true);
        }

        private PrinterInstaller CreatePrinterInstaller(bool installPrinter = true, bool isServerEdition = false)
        {
            var editionProperties = new EditionProperties { InstallPrinter = installPrinter, IsServerEdition = isServerEdition };
            return new PrinterInstaller(new RuntimeFileLocationProvider(), editionProperties, new ProcessStarter(), _printerHelper, new FileWrap(), new PathWrap());
        }

        private string[] PrinterHelperArguments()
        {
            const string prefix = "Running PrinterHelper with arguments: ";
            return _log.Logs.Where(line => line.StartsWith(prefix)).Select(line => line.Substring(prefix.Length)).ToArray();
        }

        [Fact]
        public async Task InstallsThePrinterAndAddsMissingOnesThenUpdates()
        {
            Assert.True(await CreatePrinterInstaller().InstallOrUpdatePrinterIfRequired(_installDir, new[] { "Invoices" }));

            Assert.True(File.Exists(Path.Combine(_installDir, "PrinterHelper.exe")));
            Assert.Equal(new[] { "Invoices", "PDFCreator" }, _printerHelper.GetPdfCreatorPrinters().OrderBy(name => name));
            // This is a line the helper writes to its -log file, so that file's text is expected
            // among the NLog messages.
            Assert.Contains(_log.Logs, line => line.Contains("installprinter: printer PDFCreator on port PDFCreator"));

            Assert.True(await CreatePrinterInstaller().InstallOrUpdatePrinterIfRequired(_installDir, new[] { "Invoices" }));

            // Index 2 because the first call ran the helper twice; with PDFCreator already present
            // the second call updates instead of installing.
            Assert.StartsWith("updateprinter ", PrinterHelperArguments()[2]);
            Assert.Equal(new[] { "Invoices", "PDFCreator" }, _printerHelper.GetPdfCreatorPrinters().OrderBy(name => name));
        }

        [Fact]
        public async Task AddPrinterQuotesAndEscapesNamesAndRefusesAnExistingOne()
        {
            var printerHelperExe = new RuntimeFileLocationProvider().PrinterHelperPath;

            Assert.True(await CreatePrinterInstaller().AddPrinter(printerHelperExe, "Team \"A\" Printer"));
            Assert.Contains("Team \"A\" Printer", _printerHelper.GetPdfCreatorPrinters());
            // The helper refuses an existing name, and AddPrinter reports that as false.
            Assert.False(await CreatePrinterInstaller().AddPrinter(printerHelperExe, "Team \"A\" Printer"));

            await CreatePrinterInstaller().AddPrinter(printerHelperExe, @"Back Slash\");

            // Spaces force quoting and inner quotes become \"; the trailing backslash of Back
            // Slash\ is doubled so it cannot escape the closing quote. Index 2 skips the refused
            // call at index 1.
            Assert.StartsWith("addprinter \"-name=Team \\\"A\\\" Printer\" -log=", PrinterHelperArguments()[0]);
            Assert.StartsWith("addprinter \"-name=Back Slash\\\\\" -log=", PrinterHelperArguments()[2]);
        }

        [Fact]
        public async Task ServerEditionInstallsPackageAwareAndUpdatesAsServer()
        {
            await CreatePrinterInstaller(isServerEdition: true).InstallOrUpdatePrinterIfRequired(_installDir, new string[0]);
            await CreatePrinterInstaller(isServerEdition: true).InstallOrUpdatePrinterIfRequired(_installDir, new string[0]);

            // The server edition adds -server to both runs and -packageaware to the install.
            Assert.Matches("^installprinter -name=PDFCreator -portapplication=.* -server -packageaware -log=", PrinterHelperArguments()[0]);
            Assert.Matches("^updateprinter -portapplication=.* -server -log=", PrinterHelperArguments()[1]);
        }

        [Fact]
        public async Task FailedInstallIsFollowedByRepairAndStillSucceeds()
        {
            File.Delete(Path.Combine(_installDir, "PDFCreator-cli.exe"));

            // The helper's install fails with exit code 1, the installer follows with
            // repairprinter, and the overall result is still true.
            Assert.True(await CreatePrinterInstaller().InstallOrUpdatePrinterIfRequired(_installDir, new string[0]));

            Assert.Contains("PrinterHelper returned with exit code 1", _log.Logs);
            Assert.StartsWith("repairprinter -name=PDFCreator ", PrinterHelperArguments()[1]);
        }

        [Fact]
        public async Task NothingToInstallStartsNoProcess()
        {
            // With InstallPrinter off and nothing missing, the call returns true without running
            // the helper.
            Assert.True(await CreatePrinterInstaller(installPrinter: false).InstallOrUpdatePrinterIfRequired(_installDir, new string[0]));

            Assert.Empty(PrinterHelperArguments());
        }

        [Fact]
        public async Task FailedCopyReturnsFalse()
        {
            // The install directory does not exist, so PrinterHelper.exe cannot be copied there;
            // the call must return false, not throw.
            Assert.False(await CreatePrinterInstaller().InstallOrUpdatePrinterIfRequired(Path.Combine(_installDir, "missing"), new string[0]));
        }
    }
}
