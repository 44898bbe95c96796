/*
 * Creates download properties for three channels. B2C chooses between the Architect 9 and Soda
 * Desktop 14 base URLs by the PdfEditor value, while B2B and Ts both use the Architect 8 base URL
 * with their own download ids. Each result carries fixed uid, wid and partner values, which
 * BuildUrl later puts into the query string.
 */
using taldario.PDFCreator.Setup.Shared;
using taldario.PDFCreator.Setup.Shared.Helper;

namespace taldario.PDFCreator.Setup.GUI.Installer
{
    public class PdfEditorDownloadPropertiesBuilder
    {
        public PdfEditorDownloadProperties GetPdfEditorDownloadPropertiesB2C(PdfEditor pdfEditor)
        {
            // Both B2C variants share the uid but differ in wid and partner, so the link
            // identifies the chosen editor.
            if (pdfEditor == PdfEditor.PdfArchitect)
                return new PdfEditorDownloadProperties(PdfEditorDownloadConstants.GetPdfArchitect9BaseUrl("YOUR-PDFARCHITECT9-B2C-DOWNLOAD-ID"))
                {
                    Uid = "YOUR-UID",
                    Wid = "YOUR-ARCHITECT-WID",
                    Partner = "creator_architect"
                };

            if (pdfEditor == PdfEditor.SodaPdf)
                return new PdfEditorDownloadProperties(PdfEditorDownloadConstants.GetSodaPdfDesktop14BaseUrl("YOUR-SODAPDF14-B2C-DOWNLOAD-ID"))
                {
                    Uid = "YOUR-UID",
                    Wid = "YOUR-SODA-WID",
                    Partner = "creator_soda"
                };

            // Any PdfEditor value other than PdfArchitect and SodaPdf ends here with
            // ArgumentException.
            throw new System.ArgumentException("Unknown PDFEditor");
        }

        public PdfEditorDownloadProperties GetPdfEditorDownloadPropertiesB2B()
        {
            return new PdfEditorDownloadProperties(PdfEditorDownloadConstants.GetPdfArchitect8BaseUrl("YOUR-PDFARCHITECT8-B2B-DOWNLOAD-ID"))
            {
                Uid = "YOUR-UID",
                Wid = "YOUR-ARCHITECT-WID",
                Partner = "creator_architect"
            };
        }

        public PdfEditorDownloadProperties GetPdfEditorDownloadPropertiesTs()
        {
            return new PdfEditorDownloadProperties(PdfEditorDownloadConstants.GetPdfArchitect8BaseUrl("YOUR-PDFARCHITECT8-TS-DOWNLOAD-ID"))
            {
                Uid = "YOUR-UID",
                Wid = "YOUR-ARCHITECT-WID",
                Partner = "creator_architect"
            };
        }
    }
}
