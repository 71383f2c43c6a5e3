/*
 * Numbers seven node kinds from Array = 1 to FloatValue = 7; none is 0.
 */
namespace SimpleJSON
{
    public enum JSONBinaryTag
    {
        Array = 1,
        Class = 2,
        Value = 3,
        IntValue = 4,
        DoubleValue = 5,
        BoolValue = 6,
        FloatValue = 7
    }
}
