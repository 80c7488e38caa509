namespace Model
{
    /// <summary>
    /// Exposure level table entry.
    /// </summary>
    public class ExposureLevelModel
    {
    }
}
