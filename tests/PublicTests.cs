/*
 * Checks the static helpers of Public and PublicBll against hand-worked values: big-endian byte
 * conversion, hex parsing and printing, formula bracketing and evaluation, string shortening and
 * list membership.
 */
using System;
using System.Collections.Generic;
using Model;
using Model.Bll;
using Xunit;

namespace Tests
{
    public class PublicTests
    {
        [Fact]
        public void BytesAndHexConvert()
        {
            // Four bytes from the offset are read big-endian, so 00 00 01 00 gives 256, and
            // 0x000F4240 = 1000000 read by BytesToIntf gives 1.0.
            Assert.Equal(256, Public.BytesToInt(new byte[] { 9, 0, 0, 1, 0 }, 1));
            Assert.Equal(-2, Public.BytesToInt(new byte[] { 0xFF, 0xFF, 0xFF, 0xFE }, 0));
            Assert.Equal(1.0f, Public.BytesToIntf(new byte[] { 0x00, 0x0F, 0x42, 0x40 }, 0));
            Assert.Equal(-0.000001, Public.BytesToDoublt(new byte[] { 0xFF, 0xFF, 0xFF, 0xFF }, 0));
            Assert.Equal(new byte[] { 0, 0, 1, 2 }, Public.SetVar(258));
            Assert.Equal(31, Public.GetHexadecimalValue("1F"));
            Assert.Equal(31, Public.GetHexadecimalValue1("1f"));
            // An invalid hex digit yields 0 instead of an exception.
            Assert.Equal(0, Public.GetHexadecimalValue("1G"));
            Assert.Equal("01 0a ff ", Public.GetByteToString(new byte[] { 0x01, 0x0A, 0xFF }));
            // PublicBll's version leaves out the first byte.
            Assert.Equal("0a ff ", PublicBll.GetByteToString(new byte[] { 0x01, 0x0A, 0xFF }));
            Assert.Equal("010AFF", Public.byteToHexStr(new byte[] { 0x01, 0x0A, 0xFF }));
            Assert.Equal("", Public.byteToHexStr(null));
            Assert.Equal("A", Public.Chr(65));
            // Assert.Throws expects exactly Exception and not a subtype.
            Assert.Throws<Exception>(() => Public.Chr(300));
        }

        [Fact]
        public void FormulaTxtBracketsTheNameAndEvaluates()
        {
            RangeModel rm = Public.FormulaTxt(new RangeModel { Formula = "Sensor_1*2+3" });
            // The first Sensor_ or constant_ name, with all its digits, is bracketed and copied to
            // SessionName. The bracketed name evaluates as 1, so Sensor_1*2+3 gives 5.
            Assert.Equal("[Sensor_1]*2+3", rm.Formula);
            Assert.Equal("Sensor_1", rm.SessionName);
            Assert.Equal(5f, rm.FormulaObj);
            rm = Public.FormulaTxt(new RangeModel { Formula = "Sensor_12*2" });
            Assert.Equal("[Sensor_12]*2", rm.Formula);
            Assert.Equal("Sensor_12", rm.SessionName);
            rm = Public.FormulaTxt(new RangeModel { Formula = "constant_12*4" });
            Assert.Equal("[constant_12]*4", rm.Formula);
            Assert.Equal(4f, rm.FormulaObj);
            Assert.Equal("constant_12", rm.SessionName);
            Assert.Equal(6f, Public.FormulaTxt(new RangeModel { Formula = "3*2" }).FormulaObj);
            Assert.Equal(5, Convert.ToInt32(Public.FormulaObj("[Sensor_3]*2+3")));
            Assert.Equal(6, Convert.ToInt32(Public.FormulaObj("3*2")));
            Assert.Equal(0, Public.FormulaObj(""));
            Assert.Equal(0f, Public.FormulaF(""));
        }

        [Fact]
        public void SubStrAndIsWhere()
        {
            // The six-character limit includes the three dots.
            Assert.Equal("abc...", Public.SubStr("abcdefghij", 6));
            Assert.True(Public.IsWhere(3, new List<int> { -1, 3 }));
            Assert.False(Public.IsWhere(4, new List<int> { -1, 3 }));
            // −1 never matches, even when the list holds it.
            Assert.False(Public.IsWhere(-1, new List<int> { -1 }));
        }
    }
}
