/*
 * Two members: 0 is None, the default value, and 1 is Insurance.
 */
namespace MIROVIA.Enums
{
    public enum ActivityMarkState
    {
         None = 0,
         Insurance = 1,
    }
}
