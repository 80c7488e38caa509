namespace Model
{
    /// <summary>
    /// Internal resistance gear table entry.
    /// </summary>
    public class ResistanceGearLevelModel
    {
    }
}
