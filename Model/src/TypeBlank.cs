namespace Model
{
    /// <summary>
    /// Blank type table entry.
    /// </summary>
    public class TypeBlank
    {
    }
}
