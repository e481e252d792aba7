/*
 * Stored notice keyed by ZhihuiID, with ChatId indexed for lookups by chat. FromWebResponse fills
 * a record from the API notification detail, and ToMessage turns one into a MessageZhihui with its
 * content shortened.
 */
using AccessPoint.API.Models;
using Bellanex.Interfaces;
using SQLite;

namespace Bellanex.ChatClient.VM
{
    [Table("ZhihuiInfo")]
    public class ZhihuiInfo
    {
        [PrimaryKey]
        public long ZhihuiID { get; set; }
        [Indexed]
        public long ChatId { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public long Timestamp { get; set; }
        public long SenderUid { get; set; }
        public int ContentType { get; set; }
        /// <summary>
        /// New rows start with Expand 1 and RequiresConfirmation false.
        /// </summary>
        public int Expand { get; set; } = 1;
        public bool RequiresConfirmation { get; set; } = false;

        public static ZhihuiInfo FromWebResponse(APINotificationDetailInfo response)
        {
            return new ZhihuiInfo()
            {
                ZhihuiID = response.ID,
                ChatId = response.ChatGroup_ID,
                SenderUid = response.Sender,
                Title = response.Title,
                Content = response.Content,
                ContentType = response.ContentType,
                Timestamp = response.CreatedTime,
                RequiresConfirmation = response.RequireConfirm == 1 
            };
        }

        public static MessageZhihui ToMessage(ZhihuiInfo info)
        {
            return new MessageZhihui()
            {
                Title = info.Title,
                Content = info.Content.Length > 320 ? info.Content.Substring(0, 320) : info.Content,
                Type = info.ContentType,
                GroupChatID = info.ChatId,
                ZhihuiId = info.ZhihuiID
            };
        }
    }
}
