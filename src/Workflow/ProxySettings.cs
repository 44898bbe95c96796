/*
 * Proxy address and credentials that the view model writes and the setup arguments read.
 */
namespace taldario.PDFCreator.Setup.GUI.Workflow
{
    public class ProxySettings
    {
        public string ProxyAddress { get; set; }

        public string ProxyUsername { get; set; }

        public string ProxyPassword { get; set; }
    }
}
