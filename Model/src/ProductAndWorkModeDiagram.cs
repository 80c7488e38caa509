namespace Model
{
    /// <summary>
    /// One row of the product and work-mode table: which blank type and work mode a sensor has.
    /// </summary>
    public class ProductAndWorkModeDiagram
    {
        public int SensorID = 0;
        public int TypeBlankD = 0;
        public int WMID = 0;
    }
}
