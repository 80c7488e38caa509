/*
 * Checks the PhotoGata singleton: which light-gate mode SetPhotoGataMode picks from a product and
 * work-mode row, and how ParseData and ParseData72 decode a record of four frames in each mode.
 * Records are built by hand from gate states and microsecond times, so each expected value can be
 * worked out from the frame times. The mode is shared state, so every test first selects the mode
 * it needs.
 */
using System.Collections.Generic;
using System.Linq;
using JalreRio;
using Model;
using Model.Bll;
using Xunit;

namespace Tests
{
    public class PhotoGataTests
    {
        const int Start = 4, End = 2;
        static readonly int[] Idle = { 0, 0, 0 };
        /// <summary>
        /// These are fields so that Parse can pass them by ref; xUnit creates a new class instance
        /// for each test, so they start empty in every test.
        /// </summary>
        List<float> a = new List<float>(), b = new List<float>(), l0 = new List<float>(), l1 = new List<float>(), d = new List<float>();

        /// <summary>
        /// Selects the mode of sensor 1 from a one-row table whose row has the given sensor id.
        /// </summary>
        static PhotoMode.PhotoGataMode Select(int type, int wmid, int rowSensorId = 1)
        {
            List<ProductAndWorkModeDiagram> table = new List<ProductAndWorkModeDiagram>
            {
                new ProductAndWorkModeDiagram { SensorID = rowSensorId, TypeBlankD = type, WMID = wmid }
            };
            return PhotoGata.Instance.SetPhotoGataMode(1, table, new List<TypeBlank>());
        }

        /// <summary>
        /// Each frame is gate A state, gate B state, time in microseconds and, for ParseData72, a
        /// two-byte value.
        /// </summary>
        static byte[] Record(params int[][] frames)
        {
            List<byte> bytes = new List<byte>();
            foreach (int[] f in frames)
            {
                bytes.Add((byte)f[0]);
                bytes.Add((byte)f[1]);
                // The time is written as four big-endian bytes, for example 1000000 as 00 0F 42
                // 40. A fourth value adds only its low two bytes, so a ParseData frame is 6 bytes
                // (24 per record) and a ParseData72 frame is 8 bytes (32 per record).
                bytes.AddRange(Public.SetVar(f[2]));
                if (f.Length > 3) bytes.AddRange(Public.SetVar(f[3]).Skip(2));
            }
            return bytes.ToArray();
        }

        bool Parse(byte[] record)
        {
            return PhotoGata.Instance.ParseData(record, ref a, ref b, ref l0, ref l1);
        }

        static void Near(float[] expected, List<float> actual)
        {
            Assert.Equal(expected.Length, actual.Count);
            for (int i = 0; i < expected.Length; i++) Assert.Equal(expected[i], actual[i], 3);
        }

        [Theory]
        [InlineData(1, 1, PhotoMode.PhotoGataMode.TimingMode_I, "计时模式(I型)")]
        [InlineData(1, 2, PhotoMode.PhotoGataMode.AccelerationMode_I, "加速度模式(I型)")]
        [InlineData(2, 1, PhotoMode.PhotoGataMode.TimingMode_2_1, "计时模式(凹型1)")]
        [InlineData(5, 1, PhotoMode.PhotoGataMode.TimingMode_2_2, "计时模式(凹型2)")]
        [InlineData(3, 3, PhotoMode.PhotoGataMode.GravityAccelerationMode_O, "重力加速度模式(O型)")]
        [InlineData(9, 1, PhotoMode.PhotoGataMode.Count_Cycle, "计数&周期")]
        public void SetPhotoGataModePicksTheModeOfTheSensorsRow(int type, int wmid, PhotoMode.PhotoGataMode mode, string name)
        {
            Assert.Equal(mode, Select(type, wmid));
            Assert.Equal("光电门" + name, PhotoGata.Instance.GetRangeName("光电门"));
        }

        [Fact]
        public void SetPhotoGataModeKeepsTheModeWhenNoRowOrWorkModeMatches()
        {
            Select(1, 2);
            // A row for sensor 2 does not apply to sensor 1, and type 3 with work mode 4 maps to
            // no mode; both cases leave the mode that was selected just before.
            Assert.Equal(PhotoMode.PhotoGataMode.AccelerationMode_I, Select(9, 1, 2));
            Assert.Equal(PhotoMode.PhotoGataMode.AccelerationMode_I, Select(3, 4));
        }

        [Fact]
        public void TimingModeIDecodesOverlappingBlockingsOfBothGates()
        {
            Select(1, 1);
            // Gate A is blocked from 1.0 s to 1.25 s and gate B from 1.1 s to 1.4 s. Each gate
            // gives its blocked time (0.25, 0.3) and the time its blocking ended (1.25, 1.4).
            Assert.True(Parse(Record(new[] { Start, 0, 1000000 }, new[] { 0, Start, 1100000 }, new[] { End, 0, 1250000 }, new[] { 0, End, 1400000 })));
            Near(new[] { 0.25f }, a);
            Near(new[] { 1.25f }, l0);
            Near(new[] { 0.3f }, b);
            Near(new[] { 1.4f }, l1);
        }

        [Fact]
        public void ConcaveModesTimeTwoEdgesOfOneGate()
        {
            Select(2, 1);
            Assert.True(Parse(Record(new[] { Start, Start, 1000000 }, new[] { Start, Start, 1200000 }, Idle, Idle)));
            Near(new[] { 0.2f }, a);
            Near(new[] { 0.2f }, b);
            Near(new[] { 1.2f }, l0);
            Near(new[] { 1.2f }, l1);

            Select(5, 1);
            a.Clear(); b.Clear(); l0.Clear(); l1.Clear();
            // Gate A's End edges at 1.0 and 1.3 give 0.3 with the first edge's time, while gate
            // B's Start edges at 1.1 and 1.5 give 0.4 with the second edge's time.
            Assert.True(Parse(Record(new[] { End, 0, 1000000 }, new[] { 0, Start, 1100000 }, new[] { End, 0, 1300000 }, new[] { 0, Start, 1500000 })));
            Near(new[] { 0.3f }, a);
            Near(new[] { 0.4f }, b);
            Near(new[] { 1.0f }, l0);
            Near(new[] { 1.5f }, l1);
        }

        [Theory]
        [InlineData(1, 2)]
        [InlineData(3, 3)]
        public void AccelerationModesGiveSpeedsAndTheGapBetweenEnds(int type, int wmid)
        {
            Select(type, wmid);
            // Gate A is blocked for 2000 µs and gate B for 1600 µs. The expected values are 0.001
            // divided by the blocked seconds (0.5 and 0.625), and l0 is 1.1016 − 1.002 = 0.0996.
            Assert.True(Parse(Record(new[] { Start, 0, 1000000 }, new[] { End, 0, 1002000 }, new[] { 0, Start, 1100000 }, new[] { 0, End, 1101600 })));
            Near(new[] { 0.5f }, a);
            Near(new[] { 0.625f }, b);
            Near(new[] { 0.0996f }, l0);
        }

        [Fact]
        public void CountModeCountsStartsAndPeriodsUntilInto()
        {
            Select(9, 1);
            // Into resets the count, so the same record parsed twice counts from 1 each time.
            PhotoGata.Instance.Into();
            byte[] record = Record(new[] { Start, 0, 1000000 }, new[] { Start, 0, 1500000 }, new[] { Start, 0, 2500000 }, Idle);
            Assert.True(Parse(record));
            Assert.Equal(new[] { 1f, 2f, 3f }, a);
            // The first l0 entry is skipped; the rest are the gaps between starts, 1.5 − 1.0 and
            // 2.5 − 1.5.
            Near(new[] { 0.5f, 1.0f }, l0.Skip(1).ToList());
            PhotoGata.Instance.Into();
            a.Clear();
            Assert.True(Parse(record));
            Assert.Equal(new[] { 1f, 2f, 3f }, a);
        }

        [Fact]
        public void ParseData72DecodesTimingModeIWithItsSignedValue()
        {
            Select(1, 1);
            byte[] record = Record(new[] { Start, 0, 1000000, 0 }, new[] { 0, Start, 1100000, 0 }, new[] { End, 0, 1250000, 300 }, new[] { 0, End, 1400000, 0 });
            // ParseData72 takes an extra list before the last one; d receives 300, the value of
            // the frame where gate A's blocking ends.
            Assert.True(PhotoGata.Instance.ParseData72(record, ref a, ref b, ref l0, ref d, ref l1));
            Near(new[] { 0.25f }, a);
            Near(new[] { 300f }, d);
            Near(new[] { 0.3f }, b);
            Near(new[] { 1.4f }, l1);
        }

        [Fact]
        public void RecordsOfAnotherLengthAreRefused()
        {
            Select(1, 1);
            a.Add(7);
            // A refused record leaves the lists as they were, so a still holds 7 and l0 stays
            // empty.
            Assert.False(Parse(new byte[23]));
            Assert.False(PhotoGata.Instance.ParseData72(new byte[24], ref a, ref b, ref l0, ref d, ref l1));
            Assert.Equal(new[] { 7f }, a);
            Assert.Empty(l0);
        }
    }
}
