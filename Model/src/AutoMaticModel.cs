namespace Model
{
    /// <summary>
    /// Automatic or manual table entry.
    /// </summary>
    public class AutoMaticModel
    {
    }
}
