/*
 * Stored group chat record keyed by GID, holding display, mute, push-silence, restriction and
 * school fields. Instances are built from the API group record by an explicit cast, or from V1 or
 * V2 app-link records, and each builder sets only the fields its source carries.
 */
using SQLite;
using Newtonsoft.Json;
using AccessPoint.API.Models;

namespace Bellanex.ChatClient.VM
{
	using System;

	[Table("GInfo")]
	public class ChatGroupInfo
	{
		[PrimaryKey]
		public long GID { get; set; }
		[Ignore]
		public string Name => (IsthereRemarkName ? RemarkName : OriginalName) ?? "群聊";
		public bool IsthereRemarkName { get; set; }
		public string RemarkName { get; set; }
		public byte Mute { get; set; }
		public byte ShowName { get; set; }
		public string OriginalName { get; set; }
		public string Avatar { get; set; }
		public Interfaces.ChatGroupType ChatGroupType { get; set; }
		public long? School_ID { get; set; }
		public long? School_Class_ID { get; set; }
		/// <summary>
		/// 是否禁用推送
		/// </summary>
		public bool IsGroupPushDisabled { get; set; }
		/// <summary>
		/// 静音时间开始结束点，如1230代表12:30
		/// </summary>
		public int GroupPushDisabledStartAt { get; set; }
		/// <summary>
		/// Uses the same hour-and-minute number form as the start value.
		/// </summary>
		public int GroupPushDisabledEndAt { get; set; }

		/// <summary>
		/// 某个班禁止班级成员发言
		/// </summary>
		public bool IsMessagingRestricted { get; set; }
		/// <summary>
		/// 是否由智汇创建
		/// </summary>
		public long? ZhihuiId { get; set; }
		public ChatGroupStatus Status { get; set; }
		/// <summary>
		/// 用于验证信息完整性或按需更新
		/// </summary>
		public long Version { get; set; }

		public long AddUserPolicy { get; set; }

        /// <summary>
        /// Remark, mute, push, restriction, status, version and AddUserPolicy stay at their
        /// defaults, so storing the result with insert-or-replace overwrites those columns of an
        /// existing row with defaults.
        /// </summary>
        public static explicit operator ChatGroupInfo(APIGroupChatInfo response)
		{
			return new ChatGroupInfo()
			{
				GID = response.GID,
				ChatGroupType = response.ChatGroupType,
				OriginalName = response.Name,
				Avatar = response.Avatar,
				School_ID = response.School_ID,
				School_Class_ID = response.School_Class_ID,
                ZhihuiId = response.ZhiHui_ID
			};
		}

		/// <summary>
		/// A V1 link carries only id, name and avatar.
		/// </summary>
		public static ChatGroupInfo FromAppLink(AppLink.AppLink_ChatGroupInfo_V1 info)
		{
			return new ChatGroupInfo()
			{
				GID = info.Chat_Group_ID,
				OriginalName = info.Name,
				Avatar = info.Avatar
			};
		}

		/// <summary>
		/// V2 adds School_ID to the V1 fields.
		/// </summary>
		public static ChatGroupInfo FromAppLink(AppLink.AppLink_ChatGroupInfo_V2 info)
		{
			return new ChatGroupInfo()
			{
				GID = info.Chat_Group_ID,
				OriginalName = info.Name,
				Avatar = info.Avatar,
				School_ID = info.School_ID
			};
		}
	}
}
