/*
 * Group state held in one byte; zero, the default value, means OK.
 */
namespace Bellanex.ChatClient.VM
{
    public enum ChatGroupStatus : byte
    {
        OK = 0,
        Removed = 1,
    }
}
