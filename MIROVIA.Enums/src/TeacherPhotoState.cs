namespace MIROVIA.Enums
{
    public enum TeacherPhotoState
    {
        /// <summary>
        /// Implicit values 0–3; the helper labels Cancel as a failed review.
        /// </summary>
        Nomal,//初始化
        WaitCheck,//等待审核
        Approved,//审核通过
        Cancel//撤消
    }
}
