namespace taldario.PDFCreator.Setup.Shared.Helper
{
    /// <summary>
    /// Base URLs of the PDF editor downloads. Each ends in "?" so the query parameters can be
    /// appended directly.
    /// </summary>
    public static class PdfEditorDownloadConstants
    {
        private const string DownloadHost = "https://download.example.com/";

        public static string GetPdfArchitect9BaseUrl(string downloadId)
        {
            return DownloadHost + "pdfarchitect9/" + downloadId + "?";
        }

        public static string GetSodaPdfDesktop14BaseUrl(string downloadId)
        {
            return DownloadHost + "sodapdf14/" + downloadId + "?";
        }

        public static string GetPdfArchitect8BaseUrl(string downloadId)
        {
            return DownloadHost + "pdfarchitect8/" + downloadId + "?";
        }
    }
}
