// Stand-in for the Translatable library (not served by NuGet here): the marker interface of translatable classes.
namespace Translatable
{
    public interface ITranslatable
    {
    }
}
