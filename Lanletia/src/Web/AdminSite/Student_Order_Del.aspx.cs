/*
 * Declares an empty class with no members in the Web.AdminSite namespace.
 */
namespace Web.AdminSite
{
    public class Student_Order_Del
    {
    }
}
