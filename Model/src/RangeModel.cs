namespace Model
{
    /// <summary>
    /// A sensor range: its formula, the name of the value the formula reads, and the formula's value.
    /// </summary>
    public class RangeModel
    {
        public string Formula = "";
        public string SessionName = "";
        public float FormulaObj = 0;
    }
}
