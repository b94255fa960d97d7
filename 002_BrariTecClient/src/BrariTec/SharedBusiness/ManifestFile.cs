namespace BrariTec.SharedBusiness
{
    /// <summary>
    /// manifest.json of a simulator package; content_type and title are read to find a scenery's
    /// airport code.
    /// </summary>
    public class ManifestFile
    {
        public string title { get; set; }
        public string content_type { get; set; }
    }
}
