namespace MIROVIA.Enums
{
    public enum MemberType
    {
        /// <summary>
        /// Implicit values T=0, S=1, None=2; default(MemberType) is T.
        /// </summary>
        T,//教员
        S,//学员
        None//初始化
    }

}
