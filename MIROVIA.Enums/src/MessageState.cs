namespace MIROVIA.Enums
{
    public enum MessageState
    {
        /// <summary>
        /// Lowercase nomal is matched as spelled by the string label helper.
        /// </summary>
        nomal,//初始化
        Unread,//未读
        ReadOld//已读
    }
}
