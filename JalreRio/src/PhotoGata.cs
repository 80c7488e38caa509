/*
 * Turns fixed-size photogate packets into timing, speed and count values, according to a mode held
 * on a shared singleton. SetPhotoGataMode picks the mode from the first product/work-mode entry
 * whose SensorID matches, and GetRangeName labels that mode for display. ParseData cuts a 24-byte
 * buffer into four 6-byte records, and ParseData72 cuts a 32-byte buffer into four 8-byte records.
 * Each record carries an A-channel state byte, a B-channel state byte and a 4-byte time, and it
 * advances step counters kept across calls, so one measurement may span several buffers. Completed
 * measurements go to the caller's lists and the public volatile fields; record parsing runs under
 * one static lock, while SetPhotoGataMode writes the mode without it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using static JalreRio.PhotoMode;

namespace JalreRio
{
    /// <summary>
    /// Holds the photogate mode, the per-channel step counters and the latest results. Callers
    /// reach the shared copy through the static Instance, and the parse methods keep their progress
    /// in fields between calls, so every buffer fed to one object adds to the same pending
    /// measurements.
    /// </summary>
    public class PhotoGata
    {
        /// <summary>
        /// 得到光电门对应模式的中文名称
        /// </summary>
        /// <returns></returns>
        public string GetRangeName(string txt)
        {
            string s = "";
            // Reads the mode from the shared Instance rather than from this object, so the label
            // follows whatever SetPhotoGataMode last stored there; for example txt "A" with
            // TimingMode_I gives "A" followed by the I-type timing-mode label.
            switch (PhotoGata.Instance.photoModel)
            {
                case PhotoMode.PhotoGataMode.TimingMode_I:
                    s = string.Format("{0}计时模式(I型)", txt);
                    break;
                case PhotoMode.PhotoGataMode.TimingMode_2_1:
                    s = string.Format("{0}计时模式(凹型1)", txt);
                    break;
                case PhotoMode.PhotoGataMode.TimingMode_2_2:
                    s = string.Format("{0}计时模式(凹型2)", txt);
                    break;
                case PhotoMode.PhotoGataMode.AccelerationMode_I:
                    s = string.Format("{0}加速度模式(I型)", txt);
                    break;
                case PhotoMode.PhotoGataMode.GravityAccelerationMode_O:
                    s = string.Format("{0}重力加速度模式(O型)", txt);
                    break;
                case PhotoMode.PhotoGataMode.Count_Cycle:
                    s = string.Format("{0}计数&周期", txt);
                    break;
            }
            // A mode with no case above leaves s empty, so the caller gets an empty string rather
            // than just txt.
            return s;
        }
        /// <summary>
        /// Resets only the two counters used by Count_Cycle. lastTime, the step counters and the
        /// result fields keep their values, so the first period after a reset is still measured
        /// from the previous start time.
        /// </summary>
        public void Into()
        {
            CNT_B = 0;
            CNT_A = 0;
        }
        /// <summary>
        /// 配置PhotoGata的框架
        /// </summary>
        /// <param name="sid">传感器的ID</param>
        /// <param name="pwmdlist">产品与工作模式列表</param>
        public PhotoGataMode SetPhotoGataMode(int sid, List<Model.ProductAndWorkModeDiagram> pwmdlist, List<Model.TypeBlank>tblist)
        {
            // FirstOrDefault takes the first entry whose SensorID matches, so later duplicates are
            // ignored; a null pwmdlist makes Where throw.
            Model.ProductAndWorkModeDiagram obj = pwmdlist.Where(s => s.SensorID == sid).FirstOrDefault();
            // With no matching entry, the mode is left untouched and the current one is returned.
            if (obj != null)
            {           

                // TypeBlankD chooses the product family and WMID the work mode within it. An
                // unlisted WMID inside a known family leaves the previous mode in place, while an
                // unknown family falls to Count_Cycle.
                switch (obj.TypeBlankD)
                {
                    case 1://灵敏度锭
                        // Family 1 is the only one mapping two work modes: WMID 1 selects timing
                        // and WMID 2 selects acceleration, both on the I-type gate.
                        switch (obj.WMID)
                        {
                            case 1://F1
                                Instance.photoModel = PhotoGataMode.TimingMode_I;
                                break;

                            case 2://F3C
                                Instance.photoModel = PhotoGataMode.AccelerationMode_I;
                                break;
                        }
                        break;
                    case 2://火工品凹型Ⅰ
                        switch (obj.WMID)
                        {
                            case 1://电容导爆管45°起爆角
                                Instance.photoModel = PhotoGataMode.TimingMode_2_1;
                                break;

                        }
                        break;
                    case 5://火工品凹型Ⅱ
                        switch (obj.WMID)
                        {
                            case 1://迫击炮引信动作延迟时间
                                Instance.photoModel = PhotoGataMode.TimingMode_2_2;
                                break;
                        }
                        break;

                    case 3://弹丸
                        switch (obj.WMID)
                        {
                            case 3://O型光电门
                                Instance.photoModel = PhotoGataMode.GravityAccelerationMode_O;
                                break;
                            case 4://弹丸径向后坐力
                                // WMID 4 matches but assigns nothing, so whatever mode was set
                                // before is kept.
                                break;
                        }
                        break;
                    default:
                        // Every TypeBlankD value not handled above, including 4, selects counting
                        // and period mode.
                        Instance.photoModel = PhotoGataMode.Count_Cycle;
                        break;
                }
            }
            // Returns this object's own field, which reflects the assignment above when the method
            // is called through Instance itself.
            return photoModel;
        }


        /// <summary>
        /// Result-ready flags that the parsers set to true when they append a value; nothing in
        /// this class sets them back to false.
        /// </summary>
        public volatile bool IsRightValue1 = false;
        public volatile bool IsRightValue0 = false;//是否是有效数据
        /// <summary>
        /// Time of the edge that completed the last A-side (TimingValue0) or B-side (TimingValue1)
        /// timing measurement, also appended to ValueList0 or ValueList1 in most timing modes.
        /// </summary>
        public volatile float TimingValue0 = 0f;
        public volatile float TimingValue1 = 0f;

        public volatile bool IsRightValue10 = false;//基础板采集的A路0号光电门
        public volatile float TimingValue10 = 0f;
        
        /// <summary>
        /// Last A-channel interval in the timing modes, or the A blocking time in the two
        /// acceleration modes; TimingValueB is its B counterpart.
        /// </summary>
        public volatile bool IsRightValueA = false;
        public volatile float TimingValueA = 0f;

        public volatile bool IsRightValueB = false;
        public volatile float TimingValueB = 0f;

        /// <summary>
        /// Numerator of the speed formula V = WidthL / (blocking time × 1000) in the acceleration
        /// modes; with the default 1 and a blocking time of 0.002, V is 0.5.
        /// </summary>
        public volatile float WidthL = 1f;

        /// <summary>
        /// Shared four-step sequence for the acceleration modes: 1 waits for A Start, 2 for A End,
        /// 3 for B Start and 4 for B End, after which the result is built and Step returns to 1.
        /// Events that arrive out of this order are ignored.
        /// </summary>
        public volatile int Step = 1;
        /// <summary>
        /// Per-channel two-step state for the timing modes: 1 means no first edge is stored, and 2
        /// means one is stored so the next qualifying edge completes the interval. SetPhotoGataMode
        /// does not reset these, so a half-finished sequence carries into a new mode.
        /// </summary>
        public volatile int StepA = 1;
        public volatile int StepB = 1;
        
        /// <summary>
        /// Volatile because SetPhotoGataMode writes it without taking Lock while parsing may be
        /// running; the parsers read it again for each record, so a change takes effect at the next
        /// record.
        /// </summary>
        public volatile PhotoMode.PhotoGataMode photoModel = PhotoMode.PhotoGataMode.TimingMode_I;//光电门模式
        /// <summary>
        /// Records the state that opened the current A or B sequence. Entries are added on a first
        /// edge and cleared when a measurement completes, and nothing in this class reads them.
        /// </summary>
        public List<PhotoAState> PhotoAs = new List<PhotoAState>(); 
        public List<PhotoBState> PhotoBs = new List<PhotoBState>();
        /// <summary>
        /// Time of the first edge of the pending A measurement, which is subtracted from the
        /// closing edge time; most modes reset it to 0 after use.
        /// </summary>
        private float PhotoTimingValueA = 0;//光电门开始R1传感器时间
        private float PhotoTimingValueB = 0;//光电门开始R2传感器时间
        public List<float> valueList = new List<float>();//光电门0配置的传感器时间
        public List<float> valueList10 = new List<float>();//光电门1配置的传感器时间
        /// <summary>
        /// Speeds computed by the acceleration modes; when a blocking time is zero, the division is
        /// skipped and the previous speed stays.
        /// </summary>
        public float V_A = 0f;//R1传感器速度
        public float V_B=0f;//R2传感器速度
        /// <summary>
        /// Times of the A and B End edges in the acceleration modes; their difference is the travel
        /// time between the gates and the denominator of the logged acceleration.
        /// </summary>
        public float T_2A=0f;//结束标记时间
        public float T_2B = 0f;//结束标记时间

        /// <summary>
        /// Number of A Start edges seen in Count_Cycle mode, reset only by Into; CNT_B is never
        /// incremented in this class.
        /// </summary>
        public int CNT_A = 0;//计数
        public int CNT_B = 0;//计数
        /// <summary>
        /// 解析数据返回计时时差和光电门对应的一条完整数据中的值
        /// </summary>
        /// <param name="datas">原始数据</param>
        /// <param name="ValueListA">存放解析出来ADC0命令发布的值</param>
        /// <param name="ValueListB">存放解析出来ADC1命令发布的值</param>
        /// <param name="ValueList0">存放解析出来光电门0命令发布的值</param>
        /// <param name="ValueList1">存放解析出来光电门1命令发布的值</param>
        /// <returns>解析状态,true 接口过程没有失败;false 接口过程失败</returns>
        public bool ParseData(byte[] datas,ref List<float> ValueListA, ref List<float> ValueListB, ref List<float> ValueList0, ref List<float> ValueList1)
        {
            // Becomes true once any of the four records completes a measurement, so the result
            // tells whether anything was appended during this call.
            bool value = false;
            // Only whole 24-byte buffers are accepted, and any other length returns false with no
            // state change; a null buffer throws here, outside the try.
            if (datas.Length != 24) return false;

            // Each pass handles one 6-byte record and then drops it, so the state and data indices
            // are always relative to the current record; four passes empty the buffer.
            while (datas.Length != 0)
            {
                try
                {
                    // The lock is static, so parsing in every instance and in both parse methods
                    // is serialised. It is taken per record rather than per buffer, so another
                    // caller's records can interleave between passes.
                    lock (Lock)
                    {
                        // The mode is read for each record, so every record follows the mode in
                        // force at that moment.
                        switch (photoModel)
                        {
                            case PhotoMode.PhotoGataMode.TimingMode_I:                          
                                // Casting a byte to the enum accepts any value; a value that is
                                // neither Start nor End matches no case and changes nothing on
                                // channel A.
                                stateA = (PhotoMode.PhotoAState)datas[(int)PhotoMode.ParsePhotoBufferIndex.PhotoAStateIndex];
                                switch (stateA)
                                {
                                    case PhotoMode.PhotoAState.Start:
                                        // A Start while StepA is 2 is ignored, so the first Start
                                        // of a pair is kept and a repeated Start does not restart
                                        // the interval.
                                        switch (StepA)
                                        {
                                            case 1:
                                                PhotoAs.Add(stateA);
                                                // The four bytes at PhotoDataIndex are the record's
                                                // time value, which BytesToIntf turns into a float;
                                                // A and B in the same record share this one time.
                                                PhotoTimingValueA = Model.Bll.Public.BytesToIntf(datas.Skip((int)PhotoMode.ParsePhotoBufferIndex.PhotoDataIndex).Take(4).ToArray(), 0);
                                                StepA = 2;
                                                break;
                                        }                                      
                                        
                                        break;
                                    // An End while StepA is 1 has no stored Start and is dropped.
                                    case PhotoMode.PhotoAState.End:                               
                                        switch (StepA)
                                        {
                                            case 2:
                                                lastTime = Model.Bll.Public.BytesToIntf(datas.Skip((int)PhotoMode.ParsePhotoBufferIndex.PhotoDataIndex).Take(4).ToArray(), 0);
                                                // The interval is End time minus stored Start time:
                                                // a Start at 12.25 and an End at 12.75 give 0.5 in
                                                // ValueListA, while the End time 12.75 itself goes
                                                // to ValueList0.
                                                TimingValueA = lastTime - PhotoTimingValueA;
                                                PhotoTimingValueA = 0;
                                                ValueListA.Add(TimingValueA);

                                                TimingValue0 = lastTime;
                                                ValueList0.Add(TimingValue0);
                                                IsRightValue0 = true;
                                                PhotoAs.Clear();
                                                IsRightValueA = true;
                                                value = true;
                                                StepA = 1;
                                                break;
                                        }
                                        break;
                                }


                                // The B byte is read from the same record after A has been
                                // handled, so one record can close an A interval and also open or
                                // close a B interval at the same time.
                                stateB = (PhotoMode.PhotoBState)datas[(int)PhotoMode.ParsePhotoBufferIndex.PhotoBStateIndex];
                                switch (stateB)
                                {
                                    case PhotoMode.PhotoBState.Start:
                                        switch (StepB)
                                        {
                                            case 1:
                                                PhotoBs.Add(stateB);
                                                PhotoTimingValueB = Model.Bll.Public.BytesToIntf(datas.Skip((int)PhotoMode.ParsePhotoBufferIndex.PhotoDataIndex).Take(4).ToArray(), 0);
                                                StepB = 2;
                                                break; 
                                        }                                     
                                         
                                        break;
                                    case PhotoMode.PhotoBState.End:
                                       
                                        switch (StepB)
                                        {
                                            case 2:

                                                // lastTime is shared by both channels and by
                                                // Count_Cycle, so after this line it holds the
                                                // latest closing time from whichever channel
                                                // finished last.
                                                lastTime = Model.Bll.Public.BytesToIntf(datas.Skip((int)PhotoMode.ParsePhotoBufferIndex.PhotoDataIndex).Take(4).ToArray(), 0);
                                                TimingValueB = lastTime - PhotoTimingValueB;
                                                PhotoTimingValueB = 0;
                                                ValueListB.Add(TimingValueB);

                                                TimingValue1 = lastTime;
                                                ValueList1.Add(TimingValue1);
                                                IsRightValue1 = true;
                                                PhotoBs.Clear();
                                                IsRightValueB = true;
                                                value = true;
                                                StepB = 1;
                                                break;
                                        }
                                        break;
                                }

                                break;
                            // Only Start edges count here: the first Start stores its time, the
                            // next Start closes the interval, and End states are ignored. With
                            // starts at 4.0 and 4.3, the interval is 0.3.
                            case PhotoMode.PhotoGataMode.TimingMode_2_1://导爆管45°起爆 
                                //采取二进制读取 I型光电门正常解析
                                stateA = (PhotoMode.PhotoAState)datas[(int)PhotoMode.ParsePhotoBufferIndex.PhotoAStateIndex];
                                switch (stateA)
                                {
                                    case PhotoMode.PhotoAState.Start:
                                        switch (StepA)
                                        {
                                            case 1:
                                              
                                                PhotoAs.Add(stateA);
                                                PhotoTimingValueA = Model.Bll.Public.BytesToIntf(datas.Skip((int)PhotoMode.ParsePhotoBufferIndex.PhotoDataIndex).Take(4).ToArray(), 0);
                                                StepA = 2;
                                                // IsRightValueA is raised already on the first
                                                // Start, before any value is appended, unlike in
                                                // TimingMode_I.
                                                IsRightValueA = true;
                                                break;

                                            // A second Start completes the pair and StepA returns
                                            // to 1, so the following Start opens a new interval
                                            // instead of chaining on from this one.
                                            case 2:                                                
                                                lastTime = Model.Bll.Public.BytesToIntf(datas.Skip((int)PhotoMode.ParsePhotoBufferIndex.PhotoDataIndex).Take(4).ToArray(), 0);
                                                TimingValueA = lastTime - PhotoTimingValueA;
                                                PhotoTimingValueA = 0;                                             
                                                TimingValue0 = lastTime;
                                                ValueList0.Add(TimingValue0);
                                                IsRightValue0 = true;
                                                ValueListA.Add(TimingValueA);
                                                PhotoAs.Clear();
                                                IsRightValueA = true;
                                                value = true;
                                                StepA = 1;
                                                break;                                          
                                        }

                                        break;
                                }

                                // Channel B follows the same start-to-start rule as channel A in
                                // this mode.
                                stateB = (PhotoMode.PhotoBState)datas[(int)PhotoMode.ParsePhotoBufferIndex.PhotoBStateIndex];
                                switch (stateB)
                                {
                                    case PhotoMode.PhotoBState.Start:
                                        switch (StepB)
                                        {
                                            case 1:
                                              
                                                PhotoBs.Add(stateB);
                                                PhotoTimingValueB = Model.Bll.Public.BytesToIntf(datas.Skip((int)PhotoMode.ParsePhotoBufferIndex.PhotoDataIndex).Take(4).ToArray(), 0);
                                                StepB = 2;
                                                IsRightValueB = true;
                                                break;

                                            case 2:                                                
                                                lastTime = Model.Bll.Public.BytesToIntf(datas.Skip((int)PhotoMode.ParsePhotoBufferIndex.PhotoDataIndex).Take(4).ToArray(), 0);
                                                TimingValueB = lastTime - PhotoTimingValueB;
                                                PhotoTimingValueB = 0;                                              
                                                TimingValue1 = lastTime;
                                                ValueList1.Add(TimingValue1);
                                                IsRightValue1 = true;
                                                ValueListB.Add(TimingValueB);
                                                PhotoBs.Clear();
                                                IsRightValueB = true;
                                                value = true;
                                                StepB = 1;
                                                break;                                            
                                        }


                                        break;                                  
                                }                           
                                break;
                            // Channel A here times between two End edges and channel B between two
                            // Start edges, each with its own step counter.
                            case PhotoMode.PhotoGataMode.TimingMode_2_2:
                                stateA = (PhotoMode.PhotoAState)datas[(int)PhotoMode.ParsePhotoBufferIndex.PhotoAStateIndex];
                                switch (stateA)
                                {
                                    // Start states on A are ignored in this mode; only End edges
                                    // drive StepA.
                                    case PhotoMode.PhotoAState.End:
                                        switch (StepA)
                                        {
                                            case 2:
                                               
                                                lastTime = Model.Bll.Public.BytesToIntf(datas.Skip((int)PhotoMode.ParsePhotoBufferIndex.PhotoDataIndex).Take(4).ToArray(), 0);
                                                StepA = 1;
                                              
                                                TimingValueA = lastTime - PhotoTimingValueA;
                                                // TimingValue0 holds the second End time while
                                                // ValueList0 receives the first.
                                                TimingValue0 = lastTime;
                                                ValueList0.Add(PhotoTimingValueA);
                                                IsRightValue0 = true;
                                                ValueListA.Add(TimingValueA);
                                                IsRightValueA = true;
                                                value = true;
                                                break;
                                            // The first End only stores its time, and the
                                            // following End produces the interval.
                                            // PhotoTimingValueA is not cleared after use in this
                                            // mode, and PhotoAs is not touched on this channel.
                                            case 1:
                                               
                                                PhotoTimingValueA = Model.Bll.Public.BytesToIntf(datas.Skip((int)PhotoMode.ParsePhotoBufferIndex.PhotoDataIndex).Take(4).ToArray(), 0);
                                                StepA = 2;
                                                break;
                                        }
                                        break;
                                }

                                // B uses start-to-start pairing as in TimingMode_2_1, without
                                // raising IsRightValueB on the first edge.
                                stateB = (PhotoMode.PhotoBState)datas[(int)PhotoMode.ParsePhotoBufferIndex.PhotoBStateIndex];
                                switch (stateB)
                                {
                                    case PhotoMode.PhotoBState.Start:
                                        switch (StepB)
                                        {
                                            case 1:                                               
                                             
                                                PhotoBs.Add(stateB);
                                                PhotoTimingValueB = Model.Bll.Public.BytesToIntf(datas.Skip((int)PhotoMode.ParsePhotoBufferIndex.PhotoDataIndex).Take(4).ToArray(), 0);
                                                StepB = 2;
                                                break;
                                            case 2:                                               
                                                lastTime = Model.Bll.Public.BytesToIntf(datas.Skip((int)PhotoMode.ParsePhotoBufferIndex.PhotoDataIndex).Take(4).ToArray(), 0);
                                                TimingValueB = lastTime - PhotoTimingValueB;
                                                PhotoTimingValueB = 0;                                               
                                                TimingValue1 = lastTime;
                                                ValueList1.Add(TimingValue1);
                                                IsRightValue1 = true;                                               
                                                ValueListB.Add(TimingValueB);
                                                PhotoBs.Clear();
                                                IsRightValueB = true;
                                                value = true;
                                                StepB = 1;
                                                break;
                                        }
                                        break;
                                }
                                break;

                            // Both acceleration modes share this logic and the single Step
                            // counter, so events must come as A Start, A End, B Start, B End,
                            // whether in one record or spread across buffers.
                            case PhotoMode.PhotoGataMode.AccelerationMode_I:
                                //数据解析
                                stateA = (PhotoMode.PhotoAState)datas[(int)PhotoMode.ParsePhotoBufferIndex.PhotoAStateIndex];
                                switch (stateA)
                                {
                                    case PhotoMode.PhotoAState.Start:
                                        switch (Step)
                                        {
                                            case 1:
                                                PhotoAs.Add(stateA);
                                                PhotoTimingValueA = Model.Bll.Public.BytesToIntf(datas.Skip((int)PhotoMode.ParsePhotoBufferIndex.PhotoDataIndex).Take(4).ToArray(), 0);
                                                Step = 2;
                                                break;
                                        }
                                        break;
                                    // An A End is accepted only after an A Start; at Step 3 or 4,
                                    // further A events are ignored until the sequence finishes.
                                    case PhotoMode.PhotoAState.End:                                        
                                        switch (Step)
                                                {
                                                    case 2:
                                                        T_2A = Model.Bll.Public.BytesToIntf(datas.Skip((int)PhotoMode.ParsePhotoBufferIndex.PhotoDataIndex).Take(4).ToArray(), 0);
                                                        Step = 3;
                                                        break; 
                                                }
                                              
                                        break;
                                }
                                // Because A is handled first, a record carrying both A End and B
                                // Start moves Step from 2 through 3 to 4 in one pass.
                                stateB = (PhotoMode.PhotoBState)datas[(int)PhotoMode.ParsePhotoBufferIndex.PhotoBStateIndex];
                                switch (stateB)
                                {
                                    case PhotoMode.PhotoBState.Start:
                                        switch (Step)
                                        {
                                            case 3:
                                                PhotoBs.Add(stateB);                                             
                                                PhotoTimingValueB = Model.Bll.Public.BytesToIntf(datas.Skip((int)PhotoMode.ParsePhotoBufferIndex.PhotoDataIndex).Take(4).ToArray(), 0);
                                                Step = 4;
                                                break;
                                        }                                      

                                        break;
                                    case PhotoMode.PhotoBState.End:
                                        switch (Step)
                                        {
                                            // All four edges are now known, so both blocking
                                            // times, both speeds and the gap between the End edges
                                            // are computed at once.
                                            case 4:                                                
                                                TimingValueA = T_2A - PhotoTimingValueA; //阻挡时间
                                                if (TimingValueA != 0)
                                                {
                                                    // With WidthL 1 and a blocking time of 0.002, V_A =
                                                    // 1 / 2 = 0.5.
                                                    V_A = WidthL / (TimingValueA * 1000); // T_2A超时多少显示多少
                                                }
                                                T_2B = Model.Bll.Public.BytesToIntf(datas.Skip((int)PhotoMode.ParsePhotoBufferIndex.PhotoDataIndex).Take(4).ToArray(), 0);
                                                TimingValueB = T_2B - PhotoTimingValueB;//阻挡时间
                                                // A zero blocking time skips the division and keeps
                                                // the previous V_B, as with V_A above, so an earlier
                                                // speed can be reported again.
                                                if (TimingValueB != 0)
                                                    V_B = WidthL / (TimingValueB * 1000);
                                                // Acceleration is the change in speed over the time
                                                // between the A and B End edges: V_A 0.5, V_B 1.0,
                                                // T_2A 10 and T_2B 10.5 give a = 1. Equal End times
                                                // give an infinite or NaN float rather than an
                                                // exception.
                                                float a = (V_B - V_A) / (T_2B - T_2A);
                                                // The acceleration is only printed and is never
                                                // added to any list.
                                                Console.WriteLine(string.Format("  661 V_A={0}   662 V_B={1}  660 i={2}", V_A, V_B, a));
                                                ValueListA.Add(V_A);//在UI添加单位
                                                ValueListB.Add(V_B);
                                                // ValueList0 receives the End-to-End time;
                                                // ValueList1 and TimingValue0 are not written in
                                                // this mode.
                                                ValueList0.Add(T_2B - T_2A);
                                                IsRightValue0 = true;
                                                // Only the B start time is cleared;
                                                // PhotoTimingValueA keeps its value until the next A
                                                // Start overwrites it.
                                                PhotoTimingValueB = 0;
                                                PhotoBs.Clear();
                                                PhotoAs.Clear();
                                                IsRightValueA = true;
                                                IsRightValueB = true;
                                                value = true;
                                                Step = 1;
                                                break; 
                                        }

                                       
                                        break;
                                }

                                break;


                            // Matches AccelerationMode_I line for line, including the shared Step
                            // sequence, the speed formula and the lists written.
                            case PhotoMode.PhotoGataMode.GravityAccelerationMode_O:
                                stateA = (PhotoMode.PhotoAState)datas[(int)PhotoMode.ParsePhotoBufferIndex.PhotoAStateIndex];
                                switch (stateA)
                                {
                                    case PhotoMode.PhotoAState.Start:
                                        // Step, not StepA, gates this branch, so the timing modes'
                                        // per-channel counters are unaffected by acceleration
                                        // runs.
                                        switch (Step)
                                        {
                                            case 1:
                                                
                                                PhotoAs.Add(stateA);
                                                PhotoTimingValueA = Model.Bll.Public.BytesToIntf(datas.Skip((int)PhotoMode.ParsePhotoBufferIndex.PhotoDataIndex).Take(4).ToArray(), 0);
                                                Step = 2;
                                                break;                                           
                                        }                                   
                                        
                                        break;
                                    case PhotoMode.PhotoAState.End:
                                        switch (Step)
                                        {
                                            case 2:
                                               
                                                T_2A = Model.Bll.Public.BytesToIntf(datas.Skip((int)PhotoMode.ParsePhotoBufferIndex.PhotoDataIndex).Take(4).ToArray(), 0);
                                                Step = 3;
                                                break;
                                        }                                       
                                        break;
                                }
                                stateB = (PhotoMode.PhotoBState)datas[(int)PhotoMode.ParsePhotoBufferIndex.PhotoBStateIndex];
                                switch (stateB)
                                {
                                    case PhotoMode.PhotoBState.Start:
                                        switch (Step)
                                        {
                                            case 3:
                                                
                                                PhotoBs.Add(stateB);
                                              
                                                PhotoTimingValueB = Model.Bll.Public.BytesToIntf(datas.Skip((int)PhotoMode.ParsePhotoBufferIndex.PhotoDataIndex).Take(4).ToArray(), 0);
                                                Step = 4;
                                                break;                                          

                                        }

                                        break;
                                    case PhotoMode.PhotoBState.End:
                                        switch (Step)
                                        {
                                            case 4:                                               
                                                // Blocking time on A is the stored A End minus the
                                                // stored A Start, both captured in earlier passes or
                                                // earlier buffers.
                                                TimingValueA = T_2A - PhotoTimingValueA; //阻挡时间
                                               
                                                if (TimingValueA != 0)
                                                {
                                                    V_A = WidthL / (TimingValueA * 1000); // T_2A超时多少显示多少
                                                }
                                                T_2B = Model.Bll.Public.BytesToIntf(datas.Skip((int)PhotoMode.ParsePhotoBufferIndex.PhotoDataIndex).Take(4).ToArray(), 0);
                                                TimingValueB = T_2B - PhotoTimingValueB;//阻挡时间
                                                if(TimingValueB!=0)
                                                V_B = WidthL / (TimingValueB * 1000);
                                                //加速度
                                                float a = (V_B - V_A) / (T_2B - T_2A);
                                                // Printed values only; the acceleration is not
                                                // stored.
                                                Console.WriteLine(string.Format("  661 V_A={0}   662 V_B={1}  660 i={2}", V_A, V_B, a));
                                                ValueListA.Add(V_A);//在UI添加单位
                                                ValueListB.Add(V_B);
                                                // Same outputs as the acceleration branch: speeds go
                                                // to the A and B lists, and the End-to-End time goes
                                                // to ValueList0.
                                                ValueList0.Add(T_2B - T_2A);
                                                IsRightValue0 = true;
                                                PhotoTimingValueB = 0;
                                                PhotoBs.Clear();
                                                PhotoAs.Clear();
                                                IsRightValueA = true;
                                                IsRightValueB = true;
                                                value = true;
                                                Step = 1;
                                                break;                                         
                                        }

                                        break;
                                }
                                break;
                            // Counting mode looks only at channel A and never reads B states;
                            // every A Start both counts and yields a period.
                            case PhotoMode.PhotoGataMode.Count_Cycle:
                                //采取二进制读取
                                stateA = (PhotoMode.PhotoAState)datas[(int)PhotoMode.ParsePhotoBufferIndex.PhotoAStateIndex];

                                // Prints the A state of every record, including records that
                                // produce nothing.
                                Console.WriteLine(string.Format("stateA:{0}", stateA));//测试需要

                                switch (stateA)
                                {
                                    case PhotoMode.PhotoAState.Start:
                                            // The int count is stored as a float. Starts at 3.0
                                            // and 3.4 after Into give counts 1 and 2, and the
                                            // second adds a period of 0.4 to ValueList0.
                                            CNT_A++; //计数上升沿次数                                            
                                            ValueListA.Add(CNT_A);//在UI添加单位

                                            // Period = this start time minus the previous one held
                                            // in lastTime, so it must be computed before lastTime is
                                            // overwritten. The first period after start-up is
                                            // measured from whatever lastTime held, which may be zero
                                            // or a time left by another mode.
                                            ValueList0.Add(Model.Bll.Public.BytesToIntf(datas.Skip((int)PhotoMode.ParsePhotoBufferIndex.PhotoDataIndex).Take(4).ToArray(), 0) - lastTime);                                            
                                            lastTime = Model.Bll.Public.BytesToIntf(datas.Skip((int)PhotoMode.ParsePhotoBufferIndex.PhotoDataIndex).Take(4).ToArray(), 0);
                                            IsRightValue0 = true;
                                            
                                            // Clearing before adding leaves PhotoAs holding only
                                            // the latest Start.
                                            PhotoAs.Clear();
                                            PhotoAs.Add(stateA);
                                            IsRightValueA = true;
                                            value = true;
                                        break;
                                }                            

                                break;
                            // A mode outside the six handled sets value false for this record,
                            // overwriting a true from an earlier record of the same buffer.
                            default:
                                value = false;
                                break;
                        }
                        // Dropping the first 6 bytes moves the next record to index 0, which is
                        // why every index above is record-relative.
                        datas = datas.Skip(6).Take(datas.Length - 6).ToArray();
                    }
                }
                catch (Exception ex)
                {
                    // The exception is written to the console and not rethrown.
                    Console.WriteLine(ex.StackTrace.ToString());
                }
            }

            // The lists hold the real output; the return value only says whether any record
            // completed.
            return value;

        }
        /// <summary>
        /// Time of the most recent closing edge in the timing modes, or of the last A Start in
        /// Count_Cycle, where it is the base for the next period.
        /// </summary>
        private float lastTime = 0;
        /// <summary>
        /// Scratch buffer for the two-byte field that ParseData72 reads.
        /// </summary>
        private byte[] valueBytes = null;

        /// <summary>
        ///  解析数据返回计时时差和光电门对应的一条完整数据中的值
        /// </summary>
        /// <param name="datas">原始数据</param>
        /// <param name="ValueListA">存放解析出来ADC0命令发布的值</param>
        /// <param name="ValueListB">存放解析出来ADC1命令发布的值</param>
        /// <param name="ValueList0">存放解析出来光电门0命令发布的值</param>
        /// <param name="ValueList1">存放解析出来光电门1命令发布的值</param>
        /// <returns>解析状态,true 接口过程没有失败;false 接口过程失败</returns>
        public bool ParseData72(byte[] datas, ref List<float> ValueListA, ref List<float> ValueListB, ref List<float> ValueList0, ref List<float> ValueListd, ref List<float> ValueList1)
        {
            // Set true when a record completes an A or B interval, and reset by the default branch
            // for any other mode.
            bool value = false;
            // Records here are 8 bytes, four to a 32-byte buffer: the state and time fields sit at
            // the same indices as in ParseData, and bytes 6 and 7 hold an extra 16-bit value.
            if (datas.Length != 32) return false;
            while (datas.Length != 0)
            {
                try
                {
                    lock (Lock)
                    {
                        // Only TimingMode_I is decoded, so a buffer parsed in any other mode hits
                        // default, appends nothing and returns false.
                        switch (photoModel)
                        {
                            case PhotoMode.PhotoGataMode.TimingMode_I:
                                stateA = (PhotoMode.PhotoAState)datas[(int)PhotoMode.ParsePhotoBufferIndex.PhotoAStateIndex];
                                switch (stateA)
                                {
                                    case PhotoMode.PhotoAState.Start:
                                        switch (StepA)
                                        {
                                            case 1:

                                                PhotoAs.Add(stateA);
                                                PhotoTimingValueA = Model.Bll.Public.BytesToIntf(datas.Skip((int)PhotoMode.ParsePhotoBufferIndex.PhotoDataIndex).Take(4).ToArray(), 0);
                                                StepA = 2;
                                                break;
                                        }                                       
                                        break;
                                    case PhotoMode.PhotoAState.End:
                                        
                                        switch (StepA)
                                        {
                                            case 2:
                                               
                                                // Same start-to-end interval as in ParseData, but
                                                // IsRightValue0 is not raised here.
                                                lastTime = Model.Bll.Public.BytesToIntf(datas.Skip((int)PhotoMode.ParsePhotoBufferIndex.PhotoDataIndex).Take(4).ToArray(), 0);
                                                TimingValueA = lastTime - PhotoTimingValueA;
                                                PhotoTimingValueA = 0;
                                                ValueListA.Add(TimingValueA);

                                                TimingValue0 = lastTime;
                                                ValueList0.Add(TimingValue0);
                                                // Takes bytes 6 and 7 of the current record before
                                                // the slice below moves on to the next record.
                                                valueBytes = datas.Skip(6).Take(2).ToArray();

                                                // BitConverter follows the machine's byte order, so
                                                // reversing makes the pair read as big-endian on a
                                                // little-endian host; bytes 0x01 and 0x2C become
                                                // 300.
                                                Array.Reverse(valueBytes);
                                                float fvalue = BitConverter.ToInt16(valueBytes, 0);
                                                // ValueListd gains one entry for each completed A
                                                // interval, keeping it aligned with ValueListA; B
                                                // completions add nothing to it.
                                                ValueListd.Add(fvalue);
                                                PhotoAs.Clear();
                                                IsRightValueA = true;
                                                value = true;
                                                StepA = 1;
                                                break;
                                        }
                                        break;
                                }


                                stateB = (PhotoMode.PhotoBState)datas[(int)PhotoMode.ParsePhotoBufferIndex.PhotoBStateIndex];
                                switch (stateB)
                                {
                                    case PhotoMode.PhotoBState.Start:
                                        switch (StepB)
                                        {
                                            case 1:
                                                
                                                PhotoBs.Add(stateB);
                                               
                                                PhotoTimingValueB = Model.Bll.Public.BytesToIntf(datas.Skip((int)PhotoMode.ParsePhotoBufferIndex.PhotoDataIndex).Take(4).ToArray(), 0);
                                                StepB = 2;
                                                break;                                            

                                        }

                                        break;
                                    case PhotoMode.PhotoBState.End:
                                       
                                        switch (StepB)
                                        {
                                            case 2:                                              
                                                // The B side works as in ParseData's TimingMode_I,
                                                // except that IsRightValue1 is not raised.
                                                lastTime = Model.Bll.Public.BytesToIntf(datas.Skip((int)PhotoMode.ParsePhotoBufferIndex.PhotoDataIndex).Take(4).ToArray(), 0);
                                                TimingValueB = lastTime - PhotoTimingValueB;
                                                PhotoTimingValueB = 0;
                                                ValueListB.Add(TimingValueB);

                                                TimingValue1 = lastTime;
                                                ValueList1.Add(TimingValue1);
                                                PhotoBs.Clear();
                                                IsRightValueB = true;

                                                value = true;
                                                StepB = 1;
                                                break;
                                        }

                                        break;
                                }

                                break;
                            default:
                                value = false;
                                break;
                        }
                        // Drops the 8-byte record so the next one starts at index 0.
                        datas = datas.Skip(8).Take(datas.Length - 8).ToArray();


                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace.ToString());
                }
            }
            // True if at least one record in this buffer completed an A or B interval.
            return value;
        }

        /// <summary>
        /// Public, mutable static field created when the type loads; GetRangeName and
        /// SetPhotoGataMode act on it, so replacing it redirects both.
        /// </summary>
        public static PhotoGata Instance = new PhotoGata();

        /// <summary>
        /// Last decoded state bytes, overwritten for each record and only read within the same
        /// pass.
        /// </summary>
        private PhotoMode.PhotoAState stateA;
        private PhotoMode.PhotoBState stateB;
        /// <summary>
        /// Static, so it guards the parsing of every instance and not just that of Instance.
        /// </summary>
        private static readonly object Lock = new object();

     
    }
}
