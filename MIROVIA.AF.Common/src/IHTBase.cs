using System;
namespace MIROVIA.AF.Common
{
    /// <summary>
    /// Common record shape: table ID, row version ID and a deleted flag where true means deleted
    /// and false means available.
    /// </summary>
    public interface IHTBase
    {
        /// <summary>
        /// 获取或设置 ID。
        /// </summary>
        /// <value>数据表中的ID</value>
        int ID { get; set; }

        /// <summary>
        /// 获取或设置 记录版本 ID。
        /// </summary>
        /// <value>数据库表中的版本ID</value>
        int Version { get; set; }
        /// <summary>
        /// 获取或设置 是否删除。
        /// </summary>
        /// <value><c>True (删除)</c> , <c>False(可用)</c> 。</value>
        bool IsDel { get; set; }

    }
}
