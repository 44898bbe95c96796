/*
 * Contract for listing the printers bound to the PDFCreator port.
 */
using System.Collections.Generic;

namespace taldario.PDFCreator.Setup.Shared
{
    public interface IPrinterHelper
    {
        IEnumerable<string> GetPdfCreatorPrinters();
    }
}
