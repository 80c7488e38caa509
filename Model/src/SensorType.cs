/*
 * Four edit actions, numbered 0 to 3 in declaration order.
 */
namespace Model
{
    public enum SensorType
    {
        Add,
        Delete,
        Edit,
        Select,
    }
}
