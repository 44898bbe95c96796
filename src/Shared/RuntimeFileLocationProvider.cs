using System;
using System.IO;

namespace taldario.PDFCreator.Setup.Shared
{
    /// <summary>
    /// Locates the files that ship beside the setup, in the folder that it runs from.
    /// </summary>
    public class RuntimeFileLocationProvider : IRuntimeFileLocationProvider
    {
        public string PrinterHelperPath => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PrinterHelper.exe");
    }
}
