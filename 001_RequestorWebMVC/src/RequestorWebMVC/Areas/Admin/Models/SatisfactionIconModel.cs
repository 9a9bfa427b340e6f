namespace RequestorWebMVC.Areas.Admin.Models
{
    /// <summary>
    /// One cell of the icon grid on the satisfaction form: an answer option of one scale (Type is
    /// the IconTypeEnum value of its row, Index its position in the row).
    /// </summary>
    public class SatisfactionIconModel
    {
        /// <summary>
        /// Id of the stored option; null for a cell not saved yet.
        /// </summary>
        public int? Id { get; set; }

        /// <summary>
        /// Unique across the whole grid, so ticked notifications and required comments can be told
        /// apart between scales.
        /// </summary>
        public int MyId { get; set; }

        public int Index { get; set; }

        public int Type { get; set; }

        public string Text { get; set; }

        public string TextResult { get; set; }

        /// <summary>
        /// Name (a GUID) of an icon uploaded through UploadIcon; empty when none was uploaded.
        /// </summary>
        public string FileName { get; set; }

        public string IconUrlHash { get; set; }

        /// <summary>
        /// Set by the page when the administrator changed this icon.
        /// </summary>
        public bool WasChanged { get; set; }

        /// <summary>
        /// Set by the page when the icon is reset to the built-in image.
        /// </summary>
        public bool DefaultImage { get; set; }
    }
}
