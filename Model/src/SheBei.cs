/*
 * Serializable device record with ID, title, channel ID, min and max bounds, an online flag and a
 * colour that starts gray.
 */
using System;
using System.Drawing;

namespace Model
{
    [Serializable]
    public class SheBei
    {
        public int ID;
        public string title;
        public int SensorChannelID;
        public double max = 0;
        public double min = 0;

        /// <summary>
        /// 设备是否在线
        /// </summary>
        public bool isOnline = false;
        public Color color=Color.Gray;
    }

}
