// Stand-in for PrinterHelper.exe and the Windows print spooler, which are not here. A printer is a
// registry key under the spooler's Printers key, named after the printer, with the printer's "Name"
// and its "Port", the PDFCreator port; under Mono the registry is kept in files (MONO_REGISTRY_PATH points at them).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Win32;

namespace PrinterHelperStub
{
    internal static class Program
    {
        private const string PrintersKey = @"SYSTEM\CurrentControlSet\Control\Print\Printers";
        private const string PdfCreatorPort = "PDFCreator";

        private static readonly List<string> Log = new List<string>();

        private static int Main(string[] args)
        {
            var options = args.Skip(1).Select(arg => arg.Split(new[] { '=' }, 2)).ToDictionary(option => option[0], option => option.Length > 1 ? option[1] : "");
            options.TryGetValue("-name", out var printerName);
            options.TryGetValue("-portapplication", out var portApplication);
            var flags = (options.ContainsKey("-server") ? " (server)" : "") + (options.ContainsKey("-packageaware") ? " (package aware)" : "");

            var exitCode = Run(args.FirstOrDefault(), printerName, portApplication, flags);

            if (options.TryGetValue("-log", out var logFile))
                File.WriteAllLines(logFile, Log);
            return exitCode;
        }

        private static int Run(string command, string printerName, string portApplication, string flags)
        {
            var commands = new[] { "installprinter", "updateprinter", "repairprinter", "addprinter" };
            var needsName = command != "updateprinter";
            var setsPortApplication = command != "addprinter";

            if (!commands.Contains(command))
                return Fail("Unknown command: " + command);
            if (needsName && string.IsNullOrEmpty(printerName))
                return Fail(command + ": -name is missing");
            if (setsPortApplication && !File.Exists(portApplication))
                return Fail(command + ": port application not found: " + portApplication);

            using (var printers = Registry.LocalMachine.CreateSubKey(PrintersKey))
            {
                if ((command == "installprinter" || command == "addprinter") && printers.OpenSubKey(printerName) != null)
                    return Fail(command + ": printer exists: " + printerName);

                var touched = command == "updateprinter"
                    ? printers.GetSubKeyNames().Select(printers.OpenSubKey).Where(printer => PdfCreatorPort.Equals(printer.GetValue("Port"))).Select(printer => (string)printer.GetValue("Name"))
                    : new[] { printerName };

                foreach (var name in touched.ToList())
                {
                    // Only Name, Port and, outside addprinter, PortApplication are written here;
                    // on Windows the print spooler creates the printer's key itself, with driver
                    // and port data that this stub never sets up.
                    using (var printer = printers.CreateSubKey(name))
                    {
                        printer.SetValue("Name", name);
                        printer.SetValue("Port", PdfCreatorPort);
                        if (setsPortApplication)
                            printer.SetValue("PortApplication", portApplication);
                    }
                    Log.Add(command + ": printer " + name + " on port " + PdfCreatorPort + (setsPortApplication ? " for " + portApplication : "") + flags);
                }
            }
            return 0;
        }

        private static int Fail(string message)
        {
            Log.Add(message);
            return 1;
        }
    }
}
