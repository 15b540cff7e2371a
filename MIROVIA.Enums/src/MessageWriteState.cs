/*
 * The four members have no explicit numbers, so they take the values 0 through 3 in the order
 * declared.
 */
namespace MIROVIA.Enums
{
    public enum MessageWriteState
    {
        Nomal,
        New,
        ReplyTo,
        OnlineApplication
    }
}
