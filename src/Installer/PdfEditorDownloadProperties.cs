/*
 * Collects query parameters for a download link and turns them into a URL. Uid, Wid and Partner
 * are views over entries of Parameters, so setting them fills the dictionary that BuildUrl joins.
 */
using System.Collections.Generic;
using System.Linq;

namespace taldario.PDFCreator.Setup.GUI.Installer
{
    public class PdfEditorDownloadProperties
    {
        public string BaseUrl { get; set; }
        /// <summary>
        /// Reading Uid, Wid or Partner before it was set throws KeyNotFoundException from the
        /// dictionary indexer.
        /// </summary>
        public string Uid { get => Parameters["uid"]; set => Parameters["uid"] = value; }
        public string Wid { get => Parameters["wid"]; set => Parameters["wid"] = value; }
        public string Partner { get => Parameters["partner"]; set => Parameters["partner"] = value; }

        public IDictionary<string, string> Parameters { get; } = new Dictionary<string, string>();

        public PdfEditorDownloadProperties(string baseUrl)
        {
            BaseUrl = baseUrl;
        }

        public string BuildUrl(IReadOnlyDictionary<string, string> additionalParameters)
        {
            // Union drops only identical key-value pairs; a key present in both with different
            // values appears twice.
            var parameters = Parameters.Union(additionalParameters);
            var parameterString = string.Join("&", parameters.Select(kv => kv.Key + "=" + kv.Value).ToArray());
            // BaseUrl is prefixed as is, so it must already end in the query separator: uid=a plus
            // x=1 gives BaseUrl + uid=a&x=1.
            return BaseUrl + parameterString;
        }
    }
}
