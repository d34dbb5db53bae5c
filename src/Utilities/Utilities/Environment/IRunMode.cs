/*
 * Reports whether the application runs in debug mode; the RunMode implementation reports false.
 */
namespace DeepL.Utilities.Environment
{
    public interface IRunMode
    {
        bool IsDebug { get; }
    }
}
