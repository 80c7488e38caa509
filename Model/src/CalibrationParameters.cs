/*
 * Serializable calibration entry holding a byte ID, a sensor ID, several text values and a Mix–Max
 * pair of doubles.
 */
using System;

namespace Model
{
    [Serializable]
    public class CalibrationParameters
    {
        public byte ID = 0;
        public int SensorID = 0;
        public string quzhi = "";
        public string daibiao = "";
        public double Mix = 0;
        public double Max = 0;
        public string yonghujiaozhun = ""; //用户校准值
        public string changshangjiaozhun = "";//厂商校准值

    }
}
