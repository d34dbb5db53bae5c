/*
 * Plain enum of three same-site modes with underlying values 0, 1 and 2.
 */
namespace DeepL.Utilities.Http
{
    public enum SameSiteMode
    {
        None,
        Lax,
        Strict
    }
}
