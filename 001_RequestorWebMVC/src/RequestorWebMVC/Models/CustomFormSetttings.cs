namespace RequestorWebMVC.Models
{
    /// <summary>
    /// One custom form placed in a service layout, at Index, and the ticket types it shows for
    /// (Inc incidents, Sr service requests, Pr problems, Chm changes). Id -1 marks the place of
    /// the subject and message instead of a form.
    /// </summary>
    public class CustomFormSetttings
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int Index { get; set; }
        public bool Inc { get; set; }
        public bool Sr { get; set; }
        public bool Pr { get; set; }
        public bool Chm { get; set; }
    }
}
