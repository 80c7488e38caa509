/*
 * Holds process-wide static option lists, the sensor list, and the sensor and range models
 * currently being configured, all reachable without an instance. GetByteToString renders a buffer
 * as spaced lowercase hex but leaves out its first byte.
 */
using System.Collections.Generic;
using System.Text;

namespace Model
{
    public class PublicBll
    {
        /// <summary>
        /// Separate from Public's buffer; cleared on each GetByteToString call.
        /// </summary>
        static StringBuilder str = new StringBuilder();
        public static string GetByteToString(byte[] readBuff)
        {
            str.Clear();
            // Starts at index 1, so the first byte is left out: {0x01, 0x0A, 0xFF} gives "0a ff ",
            // and a one-byte or empty array gives an empty string.
            for (int i = 1; i < readBuff.Length; i++)
            {
                str.Append(readBuff[i].ToString("x").PadLeft(2, '0') + " ");
            }
            return str.ToString();
        }
        //绑定设备改写数据(获取一厂一档)
        public void BangDing()
        {

        }

        public static PublicBll publicBllInstance11 = new PublicBll();

        #region

        /// <summary>
        /// 采样频率
        /// </summary>
        public static List<SamplingFrequencyModel> ListSamplingFrequencyModel = new List<SamplingFrequencyModel>();

        /// <summary>
        /// 工作模式
        /// </summary>
        public static List<OperatingMode> ListOperatingMode = new List<OperatingMode>();

        /// <summary>
        /// 曝光等级
        /// </summary>
        public static List<ExposureLevelModel> ListExposureLevelModel = new List<ExposureLevelModel>();

        /// <summary>
        /// 内阻档位
        /// </summary>
        public static List<ResistanceGearLevelModel> ListResistanceGearLevelModel = new List<ResistanceGearLevelModel>();

        /// <summary>
        /// 自动手动
        /// </summary>
        public static List<AutoMaticModel> ListAutoMaticModel = new List<AutoMaticModel>();

        /// <summary>
        /// 正负档位
        /// </summary>
        public static List<PlusMinusGearModel> ListPlusMinusGearModel = new List<PlusMinusGearModel>();

        public static List<SensorModel> ListSensorModel = new List<SensorModel>();
        /// <summary>
        /// 当前配置的传感器model
        /// </summary>
        public static volatile SensorModel tempsensorModel = new SensorModel();
        /// <summary>
        /// 当前配置的量程model
        /// </summary>
        public static volatile RangeModel temprangeModel = new RangeModel();
        #endregion
    }
    
   
}
