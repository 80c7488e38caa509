namespace Model
{
    /// <summary>
    /// Head and tail light-gate pairing. Each ID has a flag saying whether it is shown, and the
    /// gate's reading is kept as a float.
    /// </summary>
    public class PhotoelectricGate
    {
        /// <summary>
        /// 头光门ID
        /// </summary>
        public int A_ID=0;
        public bool isviewA = false;
        /// <summary>
        /// 尾光门ID
        /// </summary>
        public int B_ID=0;
        public bool isviewB = false;
        /// <summary>
        /// 头光门光电值
        /// </summary>
        public float valA = 0;
        /// <summary>
        /// 尾光门光电值
        /// </summary>
        public float valB=0;
    }
}
