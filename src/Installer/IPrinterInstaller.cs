/*
 * Printer installer contract: add one printer through a helper executable, or install or update
 * printers for an install directory, reporting success asynchronously.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace taldario.PDFCreator.Setup.GUI.Installer
{
    public interface IPrinterInstaller
    {
        Task<bool> AddPrinter(string printerHelperExe, string printerName);

        Task<bool> InstallOrUpdatePrinterIfRequired(string installDir, IEnumerable<string> missingPrinters);
    }
}
