/*
 * Editors offered for download; an out-of-range value makes the B2C builder throw.
 */
namespace taldario.PDFCreator.Setup.Shared
{
    public enum PdfEditor
    {
        PdfArchitect,
        SodaPdf
    }
}
