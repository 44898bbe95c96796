/*
 * Code-behind for the proxy settings view: loads its XAML via InitializeComponent, then binds to
 * the injected view model.
 */
using System.Windows.Controls;

namespace taldario.PDFCreator.Setup.GUI.Interactions
{
    public partial class ProxySettingsView : UserControl
    {
        public ProxySettingsView(ProxySettingsViewModel viewModel)
        {
            this.InitializeComponent();

            this.DataContext = viewModel;
        }
    }
}
