namespace Model
{
    /// <summary>
    /// Product name table entry.
    /// </summary>
    public class OperatingMode
    {
    }
}
