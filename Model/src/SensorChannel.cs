/*
 * Mutable per-channel state: an ID, a count, an auto flag and a step number, all starting at zero
 * or false.
 */
using Model;

namespace Model
{
    public class SensorChannel
    {
        public int ID = 0;
        public int hid_num = 0;//有多少个User User001,User002，User003
        public bool isAuto = false;//跳转步骤
        public int step=0;//步骤
    }
    
}
