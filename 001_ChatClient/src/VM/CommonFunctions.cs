/*
 * Formats a message time briefly: UTC input is converted to local time, then today's times show
 * hours and minutes, this year's show month and day, and older ones add the year, all in invariant
 * culture.
 */
using System;
using System.Globalization;

namespace Bellanex.ChatClient.VM
{
    public static class CommonFunctions
    {
        /// <summary>
        /// 首页和聊天里的简短时间: 今天显示时间, 今年显示月日, 更早显示年月日
        /// </summary>
        public static string GetHomePageShortTimeString(DateTime time)
        {
            var local = time.Kind == DateTimeKind.Utc ? time.ToLocalTime() : time;
            var now = DateTime.Now;
            if (local.Date == now.Date)
                return local.ToString("HH:mm", CultureInfo.InvariantCulture);
            if (local.Year == now.Year)
                return local.ToString("M月d日", CultureInfo.InvariantCulture);
            return local.ToString("yyyy年M月d日", CultureInfo.InvariantCulture);
        }
    }
}
