namespace MIROVIA.Enums
{
    public enum StudentOrderApplicationState
    {
        /// <summary>
        /// Implicit values 0–4; member names are the string keys in the label helper.
        /// </summary>
        Nomal,//初始化
        Applying,//申请中
        Refuse,//被拒绝
        Succes,//成功
        Cancel,//已撤消
    }
}
