namespace Model
{
    /// <summary>
    /// Sensor table entry.
    /// </summary>
    public class SensorModel
    {
    }
}
