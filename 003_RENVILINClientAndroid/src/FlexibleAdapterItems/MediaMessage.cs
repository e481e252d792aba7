/*
 * Base for chat messages that carry media. It reads a MessageImage JSON from the message content
 * into a media type, a local path, a thumbnail and a display ratio. A null parse result or any
 * exception leaves an empty path and a ratio of 1.
 */
namespace Bellanex.Client.AndroidClient.FlexibleAdapterItems
{
    using ChatClient;
    using ChatClient.VM;
    using System;

    public abstract class MediaMessage : AbstractMessageItem
    {
        public MediaType Type { get; }

        public string Path { get; }

        public byte[] Thumbnail { get; }

        public float Ratio { get; }

        protected MediaMessage(SQLiteChatMessage message, bool showSender)
            : base(message, showSender)
        {
            try
            {
                var msgContent = Newtonsoft.Json.JsonConvert.DeserializeObject<MessageImage>(message.Content);
                if (msgContent != null)
                {
                    Type = (MediaType)msgContent.Type;
                    // The media URL is appended to the user file storage root to form the local
                    // path.
                    Path = Helpers.UserFileStorage + msgContent.MediaUrl;
                    Thumbnail = msgContent.Thumbnail;
                    // Width over height, clamped to 0.3–2.0. 1000×200 gives 5, which is stored as
                    // 2.0, and 300×1200 gives 0.25, stored as 0.3. A height of 0 with a positive
                    // width gives infinity, which is clamped to 2.0.
                    Ratio = (float)msgContent.Width / (float)msgContent.Height;
                    if (Ratio < 0.3) Ratio = 0.3f;
                    if (Ratio > 2.0) Ratio = 2.0f;
                }
                else
                {
                    Path = string.Empty;
                    Ratio = 1.0f;
                }

            }
            catch (Exception)
            {
                // Type and Thumbnail keep their default values on this path and on the null path.
                Path = string.Empty;
                Ratio = 1.0f;
            }
        }
    }
}
