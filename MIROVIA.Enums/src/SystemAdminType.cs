/*
 * No member is 0, so default(SystemAdminType) matches neither admin kind.
 */
namespace MIROVIA.Enums
{
    public enum SystemAdminType
    {
        超级管理员 = 2,
        普通管理员 = 1
    }

}
