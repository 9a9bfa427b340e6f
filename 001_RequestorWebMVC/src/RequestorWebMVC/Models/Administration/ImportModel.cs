namespace RequestorWebMVC.Models.Administration
{
    /// <summary>
    /// The XML import page (Administration/Import): the name under which the uploaded file is kept in
    /// App_Data/Imports while its steps run (Import.UploadImportXmlAjax).
    /// </summary>
    public class ImportModel
    {
        public string IdentifierForAsyncAttachments { get; set; }
    }
}
