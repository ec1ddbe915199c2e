/*
 * Holds a string, an integer and a ParentEnum value as settable properties.
 */
using Parent;

namespace Child
{
    public class ChildClass
    {
        public string ChildFirstProperty { get; set; }
        public int ChildSecondProperty { get; set; }
        public ParentEnum ChildEnumUsage { get; set; }
    }
}
