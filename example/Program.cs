/*
 * Drives the setup library from the command line: it builds the setup argument string from a
 * UserInput, prints the four editor download URLs, then installs or updates the printer in the
 * install directory given first, adding the printers named after it, and lists the printers found
 * on the PDFCreator port.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NLog;
using SystemWrapper.IO;
using taldario.PDFCreator.Setup.GUI.Installer;
using taldario.PDFCreator.Setup.GUI.Interactions;
using taldario.PDFCreator.Setup.GUI.Workflow;
using taldario.PDFCreator.Setup.Shared;

namespace taldario.PDFCreator.Setup.GUI.Example
{
    /// <summary>
    /// Runs the library's jobs as a setup would. Arguments: the install directory, then the printers to add.
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            // args[0] must exist; running with no arguments throws IndexOutOfRangeException here.
            var userInput = new UserInput { InstallDirectory = args[0], HotFolderIsSelected = true, DesktopShortcutIsSelected = true };
            // The view model is discarded at once; its setters write into userInput.ProxySettings,
            // which is how the proxy values reach GetSetupArgs.
            new ProxySettingsViewModel(userInput) { ProxyAddress = "proxy.example.com:8080", ProxyUsername = "setup", ProxyPassword = "secret" };
            Console.WriteLine(new SetupParamsHelper().GetSetupArgs(userInput));

            var builder = new PdfEditorDownloadPropertiesBuilder();
            var downloads = new[]
            {
                builder.GetPdfEditorDownloadPropertiesB2C(PdfEditor.PdfArchitect),
                builder.GetPdfEditorDownloadPropertiesB2C(PdfEditor.SodaPdf),
                builder.GetPdfEditorDownloadPropertiesB2B(),
                builder.GetPdfEditorDownloadPropertiesTs()
            };
            foreach (var download in downloads)
                Console.WriteLine(download.BuildUrl(new Dictionary<string, string>()));

            LogManager.Setup().LoadConfiguration(config => config.ForLogger().WriteToConsole("${message}"));
            var printerHelper = new PrinterHelper();
            var printerInstaller = new PrinterInstaller(new RuntimeFileLocationProvider(), new EditionProperties { InstallPrinter = true },
                new ProcessStarter(), printerHelper, new FileWrap(), new PathWrap());
            // .Result blocks until the task ends; with only one argument Skip(1) gives no printers
            // to add.
            Console.WriteLine(printerInstaller.InstallOrUpdatePrinterIfRequired(userInput.InstallDirectory, args.Skip(1)).Result);
            Console.WriteLine("Printers: " + string.Join(", ", printerHelper.GetPdfCreatorPrinters()));
        }
    }
}
