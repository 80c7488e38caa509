/*
 * Holds process-wide state in static volatile fields: the selected sensor, channel and data index,
 * lookup lists, UI menu flags and a shared Values integer, together with small data classes
 * describing channels, conversion records and the old/new device state. An instance created as a
 * listener starts a thread that polls the static isSetVar flag every _Sleep milliseconds. When the
 * flag is set, the thread clears it and passes the current Values to the RecMethod callback given
 * to the constructor. A writer is expected to assign Values first and then set isSetVar, and
 * Dispose stops the polling thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Model;

namespace JalreRio
{
    public class  TemporaryVariable
    {
        RecMethod _recMethod = null;
        Thread listenTh;
        /// <summary>
        /// Backing store for Values; its current content is what the polling thread passes to the
        /// callback.
        /// </summary>
        private static int _values = 0;
        public static volatile int hid_num11 = 0;
        public static volatile bool Error_SheBei = false;
        //左边菜单
        public static volatile bool LeftMenu = false;
        //锁左右菜单
        public static volatile bool LockLeftMenu = false;
        //传感器是否是老设备还是新设备 ，老设备为true，新设备为false
        /// <summary>
        /// 传感器是否是老设备还是新设备 ，老设备为true，新设备为false
        /// </summary>
        public static volatile SensorOrdOrNew sensorordornew = new SensorOrdOrNew();

        public static volatile bool isAutoDL = false;
        /// <summary>
        /// 传感器列表实体
        /// </summary>
        public static volatile List<SensorModel> realtimeListSM = null;
        /// <summary>
        /// 产品名称表
        /// </summary>
        public static volatile List<OperatingMode> realtimeListOM = null;
        /// <summary>
        /// The lookup tables start as null rather than empty, so readers must allow for null until
        /// they have been assigned; the selection lists below start as empty lists instead.
        /// </summary>
        public static volatile List<TypeBlank> realtimeListTB = null;
        /// <summary>
        /// 工作模式图
        /// </summary>
        public static volatile List<ProductAndWorkModeDiagram> realtimeListPWMD = null;
        /// <summary>
        /// 范围表
        /// </summary>
        public static volatile List<RangeModel> realtimeListRM = null;
        //可选通道
        public static volatile List<SensorChannel> sensorChannellist = new List<SensorChannel> { };
        //电量经通道修改数据
        public static volatile List<DianLiang> DianLiangList = new List<Model.DianLiang>();
        //发送目标
        public static volatile string senderiddes = "";
        public static volatile string sendername = "";
        //选中的传感器设备ID
        public static volatile int SensorID = 0;
        public static volatile int SensorChannelID = 0;
        public static volatile bool SensorChannelID_State = true;
        //选中的传感器设备通道通道
        public static volatile SensorChannelinformation SCF = new SensorChannelinformation();

        //选中的传感器设备所有的可展示通道ID
        public static volatile List<int> ListSensorChannelID = new List<int> { };
        //选中的传感器设备可展示通道数据信息地址dataIndex
        public static volatile List<int> ListDataIndexID = new List<int> { };
        //记录上次传感器设备中的Index地址在数据列表中的实例ID和index值
        public static volatile List<ZhuanHuanData> ListZHD = new List<ZhuanHuanData>() { };

        //清除列表数据
        public static volatile bool List_Clear = false;
        /// <summary>
        /// dataIndex地址
        /// </summary>
        public static volatile int DataIndex = 0;

        public static volatile ActionSteps  actionsteps = new ActionSteps();
        public static double HZ = 0;
        public static volatile int Width_qp = 0;
        public static volatile int Width_zp = 0;
        public static volatile int senderid = 0;
        public static bool isValues = false;
        public static bool isSetVar = false;
        /// <summary>
        /// Read on every loop pass, so changing it after construction alters the polling interval
        /// straight away; 20 means a signal is picked up within roughly 20 ms.
        /// </summary>
        public int _Sleep = 20;
        public static bool Main_left_menu = false;
        public static int Main_left_menuState = 0;
        public static string Main_left_menu_txt = "";
        /// <summary>
        /// Receives the value of Values at the moment the polling thread sees isSetVar set.
        /// </summary>
        public delegate void RecMethod(int chanpinid);
        /// <summary>
        /// With isListener true the thread starts at once, and a null RecMethod then makes each
        /// signalled call throw, which the loop catches, so no callback runs.
        /// </summary>
        public TemporaryVariable(bool isListener, RecMethod RecMethod = null)
        {
            _recMethod = RecMethod;
            if (isListener) { StartListening(); }
        }

        public static volatile int jishuqi = 0;
        public static volatile bool isSheZhiPinLve = false;
        //是否是更新传感器过来的
        public static volatile bool isFormSensorUpdata = false;
        public static volatile string TempSensorName = "";
        /// <summary>
        /// Because isSetVar and Values are static, a signal raised anywhere in the process is seen
        /// by every listening instance's thread.
        /// </summary>
        private void StartListening()
        {
            listenTh = new Thread((() => {
                while (true)
                {
                    try
                    {
                        if (isSetVar)
                        {
                            // The flag is cleared before the callback runs, so one signal produces
                            // at most one call from this thread even if the callback throws. For
                            // example, after Values = 5 and isSetVar = true, the next pass clears
                            // the flag and calls _recMethod(5).
                            isSetVar = false;
                            _recMethod(_values);
                        }
                    }
                    catch (Exception)
                    {

                        // A failed callback is dropped; since the flag is already cleared, the
                        // same signal isn't retried.
                        continue;
                    }
                    Thread.Sleep(_Sleep);
                }
            }));
            // The thread is not marked as background, so it keeps running until Dispose aborts it.
            listenTh.Start();
        }


        public void Dispose()
        {
            // Clearing the shared flag also discards a pending signal for every other listening
            // instance.
            if (listenTh != null) { isSetVar = false; listenTh.Abort(); }


        }
        /// <summary>
        /// Static accessor for _values, which a caller sets before raising isSetVar so the callback
        /// receives the new number.
        /// </summary>
        public static int Values { get { return _values; } set { _values = value; } }
    }
    /// <summary>
    /// 端口操作步骤
    /// </summary>
    public class ActionSteps {
        public int ID = 0;
        public string Des = "";
    }
    /// <summary>
    /// Records where a sensor channel's dataIndex was last placed in the data list, together with
    /// its formula factor.
    /// </summary>
    public class ZhuanHuanData
    {
        /// <summary>
        /// dataindex地址
        /// </summary>
        public int DataIndex = 0;
        /// <summary>
        /// 列表地址
        /// </summary>
        public int index = 0;
        /// <summary>
        /// 通道ID
        /// </summary>
        public int SensorChannelID = 0;
        /// <summary>
        ///传感器ID
        /// </summary>
        public int sensorid = 0;
        /// <summary>
        /// 公式
        /// </summary>
        public float formulaSum = 0;
    }
    //端口类
    public class SensorChannelinformation
    {
        /// <summary>
        /// 通道ID
        /// </summary>
        public int SensorChannelID = 0;
        /// <summary>
        /// Starts false, unlike the static SensorChannelID_State, which starts true.
        /// </summary>
        public bool SensorChannelState = false;
        /// <summary>
        /// 设备ID
        /// </summary>
        public int SensorID = 0;
        /// <summary>
        /// 计算公式
        /// </summary>
        public string FormulaSumstr = "";
        /// <summary>
        /// 公式part1
        /// </summary>
        public string formulatxtstr1 = "";
        /// <summary>
        ///公式part2
        /// </summary>
        public double formulatxt1 = 0;
        /// <summary>
        ///公式part2 
        /// </summary>
        public double formulatxt2 = 0;
        /// <summary>
        ///公式part3
        /// </summary>
        public float formulaSum = 0;
       
        /// <summary>
        /// 通道数据名称
        /// </summary>
        public string title = "";
    }
    /// <summary>
    /// 传感器是否是老设备还是新设备 ，老设备为true，新设备为false
    /// </summary>
    public class SensorOrdOrNew
    {
        public int StartCountNum = 0;
        public bool isOrdAndNew = false;
        /// <summary>
        /// Starts in Wait, the same value an unassigned OpenType would have.
        /// </summary>
        public OpenType isOpen = OpenType.Wait;
    }
}
