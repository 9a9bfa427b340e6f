/*
 * Request is 0, so it is the value of an unset field of this type; Response is 1.
 */
namespace RequestorWebMVC.Areas.HelpPage
{
    public enum SampleDirection
    {
        Request = 0,
        Response = 1,
    }
}
