/*
 * Defines an enum with two members, First (0) and Second (1).
 */
namespace Parent
{
    public enum ParentEnum
    {
        First,
        Second
    }
}
