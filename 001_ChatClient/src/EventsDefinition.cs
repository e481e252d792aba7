/*
 * Plain data holders for a tracked message's progress percentage and a local/remote image string
 * pair.
 */
namespace Bellanex.ChatClient
{
    public class ProgressUpdatedEventArgs
    {
        public long MessageTrackingId { get; set; }
        public int Percentage { get; set; }
    }


    public class ViewModelEventImageUpload
    {
        public string LocalImg;
        public string RemoteImg;
    }
}
