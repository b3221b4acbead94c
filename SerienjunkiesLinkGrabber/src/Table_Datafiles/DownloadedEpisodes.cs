namespace Serienjunkies_LinkGrabber.Table_Datafiles
{
    /// <summary>
    /// kennzeichnet die schon heruntergeladene Episode
    /// </summary>
    public class DownloadedEpisodes
    {
        public int ID { get; set; }
        public string Episode { get; set; }
        public bool Downloaded { get; set; }
    }
}
