namespace MIROVIA.Enums {
    /// <summary>
    /// 消息队列类型
    /// </summary>
    public enum MessageQueueType {
        /// <summary>
        /// 常规模式
        /// </summary>
        Nomal = 0,
        /// <summary>
        /// 教师消息
        /// </summary>
        Teacher = 1,
        /// <summary>
        /// 学生消息
        /// </summary>
        Student = 2
    }
}
