/*
 * Three message kinds; Plain, the first, is the default value.
 */
namespace Bellanex.SupportUI
{
    public enum RichMessageType
    {
        Plain,
        Recall,
        Mention,
    }
}
