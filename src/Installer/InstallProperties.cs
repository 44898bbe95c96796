/*
 * Wraps an install identifier, keeping the given Guid only as its string form.
 */
using System;

namespace taldario.PDFCreator.Setup.GUI.Installer
{
    public class InstallProperties
    {
        public string InstallId { get; }

        public InstallProperties(Guid installId)
        {
            InstallId = installId.ToString();
        }
    }
}
