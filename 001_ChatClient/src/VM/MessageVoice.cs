/*
 * Plain payload for a voice message: a tag, the audio URL and its length in seconds.
 */
namespace Bellanex.ChatClient.VM
{
    public class MessageVoice
    {
        public string Tag { get; set; }
        public string Url { get; set; }
        public double Seconds { get; set; }
    }
}
