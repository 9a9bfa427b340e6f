namespace RequestorWebMVC.Controllers.API
{
    /// <summary>
    /// The payload of a messenger attachment; url is the address of the attached file.
    /// </summary>
    public class MessageAttachmentPayLoad
    {
        public string url { get; set; }
    }
}
