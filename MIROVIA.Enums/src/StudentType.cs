/*
 * Four members with no explicit numbers, student through other, valued 0 to 3.
 */
namespace MIROVIA.Enums
{
    public enum StudentType
    {
        student,
        mister,
        madam,
        other
    }
}
