/*
 * Settable edition flags read by the printer installer: install a printer, server edition.
 */
namespace taldario.PDFCreator.Setup.Shared
{
    public class EditionProperties : IEditionProperties
    {
        public bool InstallPrinter { get; set; }

        public bool IsServerEdition { get; set; }
    }
}
