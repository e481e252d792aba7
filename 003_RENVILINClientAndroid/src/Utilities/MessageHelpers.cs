/*
 * Inserts time-separator system messages into a loaded message list. AddTimestamps walks the list
 * and calls GenerateTimestamp for each separator, which is a system notification whose prompt is a
 * short time string.
 */
using System;
using System.Collections.Generic;
using Bellanex.ChatClient;
using Bellanex.ChatClient.VM;
using Bellanex.Interfaces;
using Newtonsoft.Json;

namespace Bellanex.Client.AndroidClient.Utilities
{
    internal static class MessageHelpers
    {
        /// <summary>
        /// Mutates and returns the same list, which must be newest first. A separator with the
        /// newer message's time goes between two messages more than six minutes apart, and one for
        /// the oldest message is appended. So 10:20, 10:18, 10:05 becomes 10:20, 10:18, [10:18],
        /// 10:05, [10:05].
        /// </summary>
        public static IEnumerable<SQLiteChatMessage> AddTimestamps(this IList<SQLiteChatMessage> messages)
        {
            if (messages.Count == 0) return messages;

            DateTime current = DateTime.FromFileTimeUtc(messages[0].TimeStamp);
            for (var i = 1; i < messages.Count; i++)
            {
                var next = DateTime.FromFileTimeUtc(messages[i].TimeStamp);
                TimeSpan diff = current - next;
                if (diff > TimeSpan.FromMinutes(6))
                {
                    messages.Insert(i, GenerateTimestamp(current));
                    // Steps over the separator; the message it displaced is already held in next.
                    i++;
                }
                current = next;
            }
            messages.Add(GenerateTimestamp(current));

            return messages;
        }

        public static SQLiteChatMessage GenerateTimestamp(DateTime timestamp)
        {
            var rt = timestamp.ToFileTimeUtc();
            string s = CommonFunctions.GetHomePageShortTimeString(timestamp);
            return new SQLiteChatMessage
            {
                Type = (byte)Bellanex.Chat.Common.Protocol.ClientMessageType.SystemMessage,
                Content = JsonConvert.SerializeObject(new SystemNotificationMessage
                {
                    Prompt = s
                }),
                TimeStamp = timestamp.ToFileTimeUtc(),
                InstanceReceiveTime = rt - 1
            };
        }
    }
}
