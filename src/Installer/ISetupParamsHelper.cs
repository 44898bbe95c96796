/*
 * Contract that turns the user's setup choices into one argument string.
 */
using taldario.PDFCreator.Setup.GUI.Workflow;

namespace taldario.PDFCreator.Setup.GUI.Installer
{
    public interface ISetupParamsHelper
    {
        string GetSetupArgs(UserInput userInput);
    }
}
