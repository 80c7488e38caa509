namespace Model
{
    /// <summary>
    /// Plus or minus gear table entry.
    /// </summary>
    public class PlusMinusGearModel
    {
    }
}
