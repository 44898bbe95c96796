using taldario.PDFCreator.Setup.GUI.Workflow;

namespace taldario.PDFCreator.Setup.GUI.Interactions
{
    /// <summary>
    /// Reads and writes the proxy settings of the user's input, so what the screen takes reaches
    /// the setup arguments.
    /// </summary>
    public class ProxySettingsViewModel
    {
        private readonly ProxySettings _proxySettings;

        public ProxySettingsViewModel(UserInput userInput)
        {
            _proxySettings = userInput.ProxySettings;
        }

        public string ProxyAddress { get => _proxySettings.ProxyAddress; set => _proxySettings.ProxyAddress = value; }
        public string ProxyUsername { get => _proxySettings.ProxyUsername; set => _proxySettings.ProxyUsername = value; }
        public string ProxyPassword { get => _proxySettings.ProxyPassword; set => _proxySettings.ProxyPassword = value; }
    }
}
