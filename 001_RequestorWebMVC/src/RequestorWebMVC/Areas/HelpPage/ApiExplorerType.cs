/*
 * Two explorer kinds, api = 1 and odata = 2; no member has the default value 0.
 */
namespace RequestorWebMVC.Areas.HelpPage
{
    public enum ApiExplorerType
    {
        api = 1,
        odata = 2,
    }
}
