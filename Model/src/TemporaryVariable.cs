/*
 * Passes the latest DianLiang reading from a producer to subscribers through a background polling
 * thread. Setting Values stores the reading and raises a private flag only while isSetVar is true.
 * A listener started by the constructor checks that flag every _Sleep milliseconds and calls each
 * RecMethod subscriber with _values. The reading and the flags are static and shared by all
 * instances; each instance has its own thread and delegate.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Model
{
    public class TemporaryVariable
    {
        public int _Sleep = 20;
        /// <summary>
        /// 电量列表
        /// </summary>
        public static volatile List<DianLiang> DianLiangList = new List<DianLiang>();
        private static bool isValues = false;
        private static DianLiang _values;
        public static DianLiang Values
        {
            get { return _values; }
            // A value set while isSetVar is false is stored but not delivered, even after isSetVar
            // is turned on later.
            set { _values = value; if (isSetVar == false) return; isValues = true; }
        }
        /// <summary>
        /// 单片机上传类型
        /// </summary>
        public static bool isSetVar = false;
        public static volatile int jishuqi=0;
        /// <summary>
        /// 单片机上传类型
        /// </summary>
        public static volatile bool isSheZhiPinLve = false;
        /// <summary>
        /// With isListener false no thread starts and the delegate is never called.
        /// </summary>
        public TemporaryVariable(bool isListener, RecMethod RecMethod = null)
        {
            _recMethod = RecMethod;
            if (isListener)
            {
                StartListening();
            }
        }

        private RecMethod _recMethod;
        /// <summary>
        /// 采数据
        /// </summary>
        /// <param name="recMsg">从socket收到的原始数据</param>
        public delegate void RecMethod(DianLiang recMsg);
        private void StartListening()
        {
            listenTh = new Thread((obj) =>
            {
                while (true)
                {
                    try
                    {
                        if (_recMethod != null && isValues && isSetVar)
                        {
                            // The flag is cleared before the handlers run, so a Values set during
                            // dispatch triggers another round. Handlers read _values at call time
                            // and may see that newer value.
                            isValues = false;
                            foreach (RecMethod method in _recMethod.GetInvocationList())
                            {
                                method.Invoke(_values);
                            }
                        }
                    }
                    catch (Exception)
                    { continue; }
                    Thread.Sleep(_Sleep);
                }
            });
            listenTh.Start();
        }
        private Thread listenTh;
        public void Dispose()
        {
            if (listenTh != null)
            {
                // isSetVar is static, so disposing any instance stops delivery for every listener.
                isSetVar = false;
                listenTh.Abort();
            }
        }
    }
}
