/*
 * Returns the Name of each printer whose spooler registry key has Port equal to PDFCreator;
 * without a Printers key the list is empty.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;

namespace taldario.PDFCreator.Setup.Shared
{
    /// <summary>
    /// Reads the printers from the print spooler's registry keys. Each printer's key holds its
    /// name in the "Name" value.
    /// </summary>
    public class PrinterHelper : IPrinterHelper
    {
        private const string PrintersKey = @"SYSTEM\CurrentControlSet\Control\Print\Printers";
        private const string PdfCreatorPort = "PDFCreator";

        public IEnumerable<string> GetPdfCreatorPrinters()
        {
            using (var printers = Registry.LocalMachine.OpenSubKey(PrintersKey))
            {
                if (printers == null)
                    return Enumerable.Empty<string>();

                // ToList reads every subkey before the using disposes the Printers key, which a
                // lazy query would read after closing.
                return printers.GetSubKeyNames().Select(key => GetPdfCreatorPrinterName(printers, key)).Where(name => name != null).ToList();
            }
        }

        private static string GetPdfCreatorPrinterName(RegistryKey printers, string key)
        {
            using (var printer = printers.OpenSubKey(key))
            {
                // An unopenable subkey, another Port or a non-string Name give null, which the
                // caller drops; the port match is case-sensitive.
                return PdfCreatorPort.Equals(printer?.GetValue("Port")) ? printer.GetValue("Name") as string : null;
            }
        }
    }
}
