namespace Model
{
    /// <summary>
    /// Holds the working-mode values. TimerCount counts up against TimerNum.
    /// </summary>
    public class WorkingMode
    {
        public int Data661 = 0;//量程
        public int Data662 = 0;//传感器
        public int Data660 = 0;//工作模式
        public int TimerNum = 0;//定时次数
        public int TimerCount = 0;//次数记录
        public bool isOpen = false;//是否开放
    }
}
