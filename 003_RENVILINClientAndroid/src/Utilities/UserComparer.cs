/*
 * Treats two UserInfo values as equal when their Uid values match, and hashes by Uid.
 */
using System.Collections.Generic;
using Bellanex.ChatClient.VM;

namespace Bellanex.Client.AndroidClient.Utilities
{
    public class UserComparer : IEqualityComparer<UserInfo>
    {
        public bool Equals(UserInfo x, UserInfo y) => x?.Uid == y?.Uid;

        public int GetHashCode(UserInfo obj) => obj.Uid.GetHashCode();
    }
}
