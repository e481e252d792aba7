/*
 * Static utilities for the chat client. They map a session type and voucher to an API
 * relationship, and build group-chat member items from a mobile number, a user id with a
 * relationship id, or a contact. They also convert daily time windows between local time of day
 * and milliseconds past UTC midnight, pull phone-number-like digit runs from text, and format byte
 * counts. TimeSpanToUtc and TimesOfDayFromUtc both read the machine's current UTC offset and wrap
 * values into one day. TimeToUTCOffset feeds the hours and minutes of two DateTimes into
 * TimeSpanToUtc.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using AccessPoint.API.Models;
using Bellanex.ChatClient.VM;
using Bellanex.Interfaces;

namespace Bellanex.ChatClient
{
    public static class Helpers
    {
        // settable: a host that runs its own server points these at it
        public static string UserFileStorage = "https://chat.example/api/file/";
        public static string UserMediaFileStorage = "https://chat.example/api/media/";

        /// <summary>
        /// User maps to Contact when voucher is 0 and to Parent otherwise. Supervisory maps to
        /// Author when voucher is 0, or to PartnerContact when a voucher comes with voucherType
        /// Partner. Other inputs reach the exception, for example Supervisory with voucher 5 and
        /// voucherType User, or any other session type.
        /// </summary>
        public static APIRelationshipVia RelationshipFromSessionType(
            UidType sessionType, 
            long voucher = 0, UidType voucherType = UidType.User)
        {
            switch (sessionType)
            {
                case UidType.User:
                    if (voucher == 0)
                    {
                        return APIRelationshipVia.Contact;
                    }
                    if (voucher != 0)
                    {
                        return APIRelationshipVia.Parent;
                    }
                    break;
                case UidType.Supervisory:
                    if (voucher == 0)
                    {
                        return APIRelationshipVia.Author;
                    }
                    if (voucher != 0 && voucherType == UidType.Partner)
                    {
                        return APIRelationshipVia.PartnerContact;
                    }
                    break;
            }
            throw new InvalidOperationException();
        }
        
        /// <summary>
        /// Uid 0 and RelationshipVia -1 leave the number in RelationshipViaStr as the only
        /// identifier.
        /// </summary>
        public static APICreateGroupChatItem GroupMemberFromMobile(string mobileNumber, bool isAdmin =  false)
        {
            return new APICreateGroupChatItem
            {
                Uid = 0,
                UidType = (int)UidType.User,
                Relationship = APIRelationshipVia.Mobile,
                RelationshipVia = -1,
                RelationshipViaStr = mobileNumber,
                IsAdmin = isAdmin
            };
        }

        /// <summary>
        /// Unlike the mobile and contact variants, RelationshipVia carries schoolId instead of -1.
        /// </summary>
        public static APICreateGroupChatItem GroupMemberFromTeacher(long userId, long schoolId, bool isAdmin = false)
        {
            return new APICreateGroupChatItem
            {
                Uid = userId,
                UidType = (int)UidType.User,
                Relationship = APIRelationshipVia.PartnerContact,
                RelationshipVia = schoolId,
                RelationshipViaStr = string.Empty,
                IsAdmin = isAdmin
            };
        }

        public static APICreateGroupChatItem GroupMemberFromContact(ContactItem contact, bool isAdmin = false)
        {
            return new APICreateGroupChatItem
            {
                Uid = contact.Uid,
                UidType = (int)UidType.User,
                Relationship = APIRelationshipVia.Contact,
                RelationshipVia = -1,
                RelationshipViaStr = string.Empty,
                IsAdmin = isAdmin
            };
        }

        /// <summary>
        /// 转换TimeSpan为UTC， UTC指的是消息通知中定义的时间，为每天中0点到24点的毫秒数，这些毫秒自动切换时区
        /// </summary>
        public static List<Tuple<int, int>> TimeSpanToUtc(TimeSpan start, TimeSpan end)
        {
            // 86,400,000 ms, which fits in an int.
            int daysMillisecond = (int)TimeSpan.FromDays(1).TotalMilliseconds;
            // The offset is read at call time, so results follow whatever offset is in effect now,
            // including daylight saving.
            var offset = DateTimeOffset.Now.Offset;
            // Equal bounds, or a span of exactly one day, mean the whole day and yield the single
            // window 0 to 86,400,000.
            if (start == end || end - start == TimeSpan.FromDays(1))
            {
                return new() { Tuple.Create(0, daysMillisecond) };
            }
            // At UTC+8, a start of 09:00 gives 3,600,000 (01:00 UTC) and an end of 18:00 gives
            // 36,000,000.
            int startUtc = (int)(start - offset).TotalMilliseconds;
            int endUtc = (int)(end - offset).TotalMilliseconds;
            // Wrapping keeps both values between 0 and the day length. End may equal the day
            // length but start may not, so an end at UTC midnight stays as the upper bound.
            if (startUtc < 0) startUtc += daysMillisecond;
            if (endUtc < 0) endUtc += daysMillisecond;
            if (startUtc >= daysMillisecond) startUtc -= daysMillisecond;
            if (endUtc > daysMillisecond) endUtc -= daysMillisecond;
            // A window that crosses UTC midnight is split in two. At UTC+8, 07:00 to 09:00 gives
            // start 82,800,000 and end 3,600,000, which returns 82,800,000 to 86,400,000 and 0 to
            // 3,600,000.
            if (startUtc > endUtc)
            {
                return new()
                {
                    Tuple.Create(startUtc, daysMillisecond),
                    Tuple.Create(0, endUtc)
                };
            }
            else
            {
                return new()
                {
                    Tuple.Create(startUtc, endUtc)
                };
            }
        }
        /// <summary>
        /// 转换UTC为TimeSpan， UTC指的是消息通知中定义的时间，为每天中0点到24点的毫秒数，这些毫秒自动切换时区
        /// </summary>
        public static void TimesOfDayFromUtc(int startUtc, int endUtc, out TimeSpan start, out TimeSpan end, out bool isNextDay)
        {
            var offset = DateTimeOffset.Now.Offset;

            // Adding the current offset moves the values back to local time of day, and the lines
            // below wrap them into one day.
            start = TimeSpan.FromMilliseconds(startUtc) + offset;
            end = TimeSpan.FromMilliseconds(endUtc) + offset;

            if (start < TimeSpan.Zero) start = start + TimeSpan.FromDays(1);
            if (end < TimeSpan.Zero) end = end + TimeSpan.FromDays(1);
            if (start >= TimeSpan.FromDays(1)) start = start - TimeSpan.FromDays(1);
            if (end > TimeSpan.FromDays(1)) end = end - TimeSpan.FromDays(1);

            // The flag compares only the UTC values. A local window that crosses local midnight
            // but not UTC midnight therefore reports false.
            isNextDay = startUtc > endUtc;
        }

        /// <summary>
        /// 转换UTC为本地时间
        /// </summary>
        public static (DateTime startDate, DateTime endDate) LocalTimeFromUtc(int startUtc, int endUtc)
        {
            DateTime now = DateTime.Now;
            // Today's local date is taken as UTC midnight, the offsets are added, and each result
            // is converted back to local time. Values near the day length can land on the next
            // local date.
            DateTime date = new(now.Year, now.Month, now.Day, 0, 0, 0, DateTimeKind.Utc);
            DateTime start = date + TimeSpan.FromMilliseconds(startUtc);
            DateTime end = date + TimeSpan.FromMilliseconds(endUtc);

            return (start.ToLocalTime(), end.ToLocalTime());
        }

        public static List<Tuple<int, int>> TimeToUTCOffset(DateTime start, DateTime end)
        {
            // Only hours and minutes are kept; seconds and the date are dropped before conversion.
            TimeSpan ts = new(start.Hour, start.Minute, 0);
            TimeSpan te = new(end.Hour, end.Minute, 0);
            return TimeSpanToUtc(ts, te);
        }
        public static List<string> PhoneNumbersFromText(string text)
        {

            List<string> list = new List<string>();
            // Matches 11 digits starting with 1, optionally grouped 3-4-4 by one hyphen or
            // whitespace, such as 138-1234-5678. Word boundaries stop a match inside a longer
            // digit or letter run.
            MatchCollection matches = Regex.Matches(text, @"\b1\d{2}[-\s]?\d{4}[-\s]?\d{4}\b");
            foreach (Match match in matches)
            {
                list.Add(match.Value);
            }
            return list;
        }

        public static List<string> PhoneNumbersFromText2(string text)
        {

            List<string> list = new List<string>();
            // There are no boundaries or separators, so the first 11 digits beginning with 1
            // inside a longer number also match, and matches do not overlap.
            MatchCollection matches = Regex.Matches(text, @"1\d{10}");
            foreach (Match match in matches)
            {
                list.Add(match.Value);
            }
            return list;
        }

        /// <summary>
        /// Uses decimal steps of 1000 with integer division, so results truncate: 1,500 bytes gives
        /// 1 KB. Each test is strictly greater-than, so exactly 1000 bytes stays 1000 B.
        /// </summary>
        public static string GetFileDisplaySize(long bytes)
        {
            if (bytes > 1000)
            {
                long kb = bytes / 1000;
                if (kb > 1000)
                {
                    long mb = kb / 1000;
                    if (mb > 1000)
                    {
                        long gb = mb / 1000;
                        if (gb > 1000)
                        {
                            // Above 1000 GB, a fixed text is returned instead of a size.
                            return "超级大，不要下";
                        }
                        return $"{gb} GB";
                    }
                    return $"{mb} MB";
                }
                return $"{kb} KB";
            }
            return $"{bytes} B";
        }

    }

}
