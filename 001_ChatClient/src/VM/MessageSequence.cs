/*
 * Table of ranges keyed by LowerBound, so each lower bound has at most one stored UpperBound.
 */
using SQLite;

namespace Bellanex.ChatClient.VM
{
    [Table("MessageSequence")]
    public class MessageSequence
    {
        [PrimaryKey]
        public long LowerBound { get; set; }
        public long UpperBound { get; set; }
    }
}
