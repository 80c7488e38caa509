namespace Model
{
    /// <summary>
    /// Same layout as PhotoelectricGate, but with start and end gates instead of head and tail.
    /// </summary>
    public class PhotoelectricGateModel
    {
        /// <summary>
        /// 起始Id
        /// </summary>
        public int State_ID = 0;
        public bool isviewState = false;
        /// <summary>
        /// 结束Id
        /// </summary>
        public int End_ID = 0;
        public bool isviewEnd = false;
        /// <summary>
        /// 头光门光电值
        /// </summary>
        public float valState = 0;
        /// <summary>
        /// 尾光门光电值
        /// </summary>
        public float valEnd = 0;
    }
}
