namespace MIROVIA.Enums
{
    /// <summary>
    /// 认证状态
    /// </summary>
    public enum AttestationState
    {
        /// <summary>
        /// Implicit values 0–3; a default value is Nomal, the unverified state.
        /// </summary>
        Nomal,//初始化
        WaitCheck,//等待审核
        Checked,//通过审核
        UnChecked//未通过审核
    }


}
