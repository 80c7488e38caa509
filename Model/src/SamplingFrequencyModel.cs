namespace Model
{
    /// <summary>
    /// Sampling frequency table entry.
    /// </summary>
    public class SamplingFrequencyModel
    {
    }
}
