/*
 * Installs, updates or repairs the PDFCreator printers by running an external PrinterHelper
 * executable with verb-style arguments. InstallOrUpdatePrinterIfRequired is the main path: it
 * copies the helper into the install directory, updates or installs depending on whether
 * PDFCreator printers already exist, falls back to repair on failure, and then adds each missing
 * printer by name. Every helper run goes through RunPrinterHelper, which escapes the arguments,
 * appends a temporary log file, waits for the process on a pool thread and copies the helper's log
 * into this class's logger.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using NLog;
using taldario.PDFCreator.Setup.Shared;

using SystemInterface.Diagnostics;
using SystemInterface.IO;
using WixSharpHelpers;

namespace taldario.PDFCreator.Setup.GUI.Installer
{
    public class PrinterInstaller : IPrinterInstaller
    {
        private readonly IRuntimeFileLocationProvider _runtimeFileLocationProvider;
        private readonly IEditionProperties _editionProperties;
        private readonly IProcessStarter _processStarter;
        private readonly IPrinterHelper _printerHelper;
        private readonly IFile _file;
        private readonly IPath _path;

        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        public PrinterInstaller(IRuntimeFileLocationProvider runtimeFileLocationProvider, IEditionProperties editionProperties,
            IProcessStarter processStarter, IPrinterHelper printerHelper, IFile file, IPath path)
        {
            _runtimeFileLocationProvider = runtimeFileLocationProvider;
            _editionProperties = editionProperties;
            _processStarter = processStarter;
            _printerHelper = printerHelper;
            _file = file;
            _path = path;
        }

        /// <summary>
        /// Quotes an argument by the CommandLineToArgvW parsing rules, but only when it contains a
        /// space or a double quote; all other arguments pass through unchanged.
        /// </summary>
        private string EscapeArgument(string arg)
        {
            // https://docs.microsoft.com/en-gb/windows/win32/api/shellapi/nf-shellapi-commandlinetoargvw
            if (arg.Contains(" ") || arg.Contains("\""))
            {
                // Doubles backslashes directly before a quote and escapes the quote itself, so
                // a\"b becomes a\\\"b and the helper reads back a\"b.
                var escaped = Regex.Replace(arg, @"(\\*)""", @"$1$1\""");
                // Trailing backslashes are doubled so they don't escape the closing quote: C:\My
                // Dir\ becomes "C:\My Dir\\".
                escaped = Regex.Replace(escaped, @"(\\+)$", @"$1$1");
                return $"\"{escaped}\"";
            }

            return arg;
        }

        /// <summary>
        /// Builds a new array with arg appended; the passed array is left unchanged.
        /// </summary>
        private string[] AddNewArg(string[] args, string arg)
        {
            var newArgs = args.ToList();
            newArgs.Add(arg);
            return newArgs.ToArray();
        }

        /// <summary>
        /// Reads the whole helper log and writes it as one Info entry between start and end
        /// markers.
        /// </summary>
        private void WritePrinterHelperLogfileToLogger(string logFile)
        {
            var logFileContent = _file.ReadAllText(logFile);
            _logger.Info("----------------- PrinterHelper log start -----------------");
            _logger.Info(logFileContent);
            _logger.Info("----------------- PrinterHelper log end -----------------");
        }

        /// <summary>
        /// Reports success only when the helper exits with code 0; any other exit code gives false.
        /// </summary>
        private async Task<bool> RunPrinterHelper(string printerHelperExe, string[] args)
        {
            // The blocking WaitForExit runs inside Task.Run so the awaiting caller's thread is not
            // held while the helper works.
            return await Task.Run(() =>
            {
                var startInfo = new ProcessStartInfo(printerHelperExe);

                // Write logfile to a temporary file
                var logFile = _path.GetTempFileName();
                // The log path is appended last, after the verb-specific arguments.
                args = AddNewArg(args, "-log=" + logFile);

                // Example for a server install: installprinter -name=PDFCreator
                // "-portapplication=C:\Program Files\PDFCreator\PDFCreator-cli.exe" -server
                // -packageaware -log=<temp path>.
                startInfo.Arguments = string.Join(" ", args.Select(EscapeArgument));
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;

                _logger.Info("Running PrinterHelper with arguments: {0}", startInfo.Arguments);

                var process = _processStarter.StartWithSameElevation(startInfo);
                process.WaitForExit();

                _logger.Info("PrinterHelper returned with exit code {0}", process.ExitCode);

                // The log is forwarded and deleted only if the file exists after the run; an
                // exception while reading or deleting surfaces through the awaited task.
                if (_file.Exists(logFile))
                {
                    WritePrinterHelperLogfileToLogger(logFile);

                    _file.Delete(logFile);
                }


                return process.ExitCode == 0;
            });
        }

        /// <summary>
        /// Adds one printer with the given name; the helper must already exist at printerHelperExe.
        /// </summary>
        public async Task<bool> AddPrinter(string printerHelperExe, string printerName)
        {
            _logger.Info("Adding printer {0}", printerName);

            var args = new[]
            {
                "addprinter",
                "-name=" + printerName
            };

            return await RunPrinterHelper(printerHelperExe, args);
        }

        /// <summary>
        /// Points existing printers to pdfCreatorExe as port application; no printer name is
        /// passed.
        /// </summary>
        private async Task<bool> RunUpdatePrinter(string printerHelperExe, string pdfCreatorExe, bool server)
        {
            _logger.Info("Updating printer");

            var args = new[]
            {
                "updateprinter",
                "-portapplication=" + pdfCreatorExe
            };

            if (server)
            {
                // Grows the array by one so -server becomes the final argument.
                Array.Resize(ref args, args.Length + 1);
                args[args.Length - 1] = "-server";
            }

            return await RunPrinterHelper(printerHelperExe, args);
        }

        private async Task<bool> RunInstallPrinter(string printerHelperExe, string pdfCreatorExe, string printerName, bool server)
        {
            _logger.Info("Installing printer {0}", printerName);

            var installPrinterArgs = new[]
            {
                "installprinter",
                "-name=" + printerName,
                "-portapplication=" + pdfCreatorExe
            };

            if (server)
            {
                Array.Resize(ref installPrinterArgs, installPrinterArgs.Length + 2);
                // always set packageaware for Server edition
                installPrinterArgs[installPrinterArgs.Length - 1] = "-packageaware";
                // The two new slots are filled from the end, giving the order -server then
                // -packageaware.
                installPrinterArgs[installPrinterArgs.Length - 2] = "-server";
            }

            return await RunPrinterHelper(printerHelperExe, installPrinterArgs);
        }

        /// <summary>
        /// Repair passes no server flag, whatever the edition.
        /// </summary>
        private async Task<bool> RunRepairPrinter(string printerHelperExe, string pdfCreatorExe, string printerName)
        {
            _logger.Info("Repairing printer {0}", printerName);

            var args = new[]
            {
                "repairprinter",
                "-name=" + printerName,
                "-portapplication=" + pdfCreatorExe
            };

            return await RunPrinterHelper(printerHelperExe, args);
        }

        /// <summary>
        /// Returns true once all steps ran without an exception, even if a helper run exited
        /// non-zero; false only when the copy fails or something throws.
        /// </summary>
        public async Task<bool> InstallOrUpdatePrinterIfRequired(string installDir, IEnumerable<string> missingPrinters)
        {
            var missingPrinterList = missingPrinters.ToList();
            // Nothing to do when the edition installs no printer and no printers are missing.
            if (!_editionProperties.InstallPrinter && !missingPrinterList.Any())
                return true;

            var isServer = _editionProperties.IsServerEdition;

            try
            {
                var printerHelperSource = _runtimeFileLocationProvider.PrinterHelperPath;
                var printerHelperTarget = PathSafe.Combine(installDir, "PrinterHelper.exe");

                try
                {
                    _logger.Info("Copying PrinterHelper.exe to: {0}", printerHelperTarget);
                    // Without InstallPrinter the copy is skipped and the helper runs from the
                    // target path as it stands, so it must already be there; the copy overwrites
                    // an existing file.
                    if (_editionProperties.InstallPrinter)
                        _file.Copy(printerHelperSource, printerHelperTarget, true);
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "Error while copying PrinterHelper.exe");
                    return false;
                }

                var portApplicationExe = PathSafe.Combine(installDir, "PDFCreator-cli.exe");
                var printerName = "PDFCreator";
                bool installPrinterSucceeded;

                // Any existing PDFCreator printer selects the update verb; only when none exist is
                // a printer named PDFCreator installed.
                var existingPrinters = _printerHelper.GetPdfCreatorPrinters();
                if (existingPrinters.Any())
                {
                    _logger.Warn("Updating printers");
                    installPrinterSucceeded = await RunUpdatePrinter(printerHelperTarget, portApplicationExe, isServer);
                }
                else
                {
                    _logger.Warn("Installing printers");
                    installPrinterSucceeded = await RunInstallPrinter(printerHelperTarget, portApplicationExe, printerName, isServer);
                }

                // Repair is tried once after a failed install or update, and its result is not
                // checked.
                if (!installPrinterSucceeded)
                {
                    _logger.Warn("Installing printers failed, trying to repair the printers");
                    await RunRepairPrinter(printerHelperTarget, portApplicationExe, printerName);
                }

                if (missingPrinterList.Any())
                {
                    _logger.Warn("Add missing printers");
                    // Missing printers are added one by one; a failed add neither stops the loop
                    // nor changes the return value.
                    foreach (var missingPrinter in missingPrinterList)
                    {
                        var args = new[]
                        {
                            "addprinter",
                            "-name=" + missingPrinter
                        };

                        await RunPrinterHelper(printerHelperTarget, args);
                    }
                }

                return true;
            }
            catch
            {
               // Any exception from the printer lookup or helper runs ends in false without being
               // logged here.
               return false;
            }
        }
    }
}
