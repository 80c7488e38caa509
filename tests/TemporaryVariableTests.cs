/*
 * Checks that each TemporaryVariable listener passes the static Values to its callback on another
 * thread once isSetVar is true, and that the Model listener stops after Dispose.
 */
using System.Collections.Generic;
using System.Threading;
using Model;
using Xunit;

namespace Tests
{
    public class TemporaryVariableTests
    {
        [Fact]
        public void BatteryUpdatesReachTheCallbackOnlyWhileIsSetVarAndUntilDispose()
        {
            List<DianLiang> got = new List<DianLiang>();
            // An AutoResetEvent is reset by the first WaitOne, so the later WaitOne can only
            // succeed on a new call after Dispose.
            AutoResetEvent called = new AutoResetEvent(false);
            Model.TemporaryVariable.isSetVar = false;
            Model.TemporaryVariable listener = new Model.TemporaryVariable(true, d => { got.Add(d); called.Set(); });
            try
            {
                // This value is set while isSetVar is false, so it must not reach the callback;
                // got ends up holding only the update.
                Model.TemporaryVariable.Values = new DianLiang { DianliangVal = 10 };
                Model.TemporaryVariable.isSetVar = true;
                DianLiang update = new DianLiang { DianliangVal = 80 };
                Model.TemporaryVariable.Values = update;
                Assert.True(called.WaitOne(5000));
                Assert.Equal(new[] { update }, got);
            }
            finally
            {
                listener.Dispose();
            }
            Model.TemporaryVariable.isSetVar = true;
            Model.TemporaryVariable.Values = new DianLiang { DianliangVal = 50 };
            Assert.False(called.WaitOne(500));
            // isSetVar is static, so it is put back to false for the other tests.
            Model.TemporaryVariable.isSetVar = false;
        }

        [Fact]
        public void ProductIdReachesTheCallbackWhenIsSetVarIsRaised()
        {
            int got = 0;
            ManualResetEvent called = new ManualResetEvent(false);
            JalreRio.TemporaryVariable listener = new JalreRio.TemporaryVariable(true, id => { got = id; called.Set(); });
            try
            {
                // Values is set before isSetVar is raised, and the callback then reads 42 from it.
                JalreRio.TemporaryVariable.Values = 42;
                JalreRio.TemporaryVariable.isSetVar = true;
                Assert.True(called.WaitOne(5000));
                Assert.Equal(42, got);
            }
            finally
            {
                listener.Dispose();
            }
        }
    }
}
