/*
 * Serializable calibration range with a string ID, Mix and Max bounds, an integer K, a description
 * and its CalibrationParameters entries.
 */
using System;
using System.Collections.Generic;

namespace Model
{
    [Serializable]
    public class CalibrationRange
    {
        public string ID;

        public double Mix = 0;

        public double Max = 0;

        public int K = 0;

        public List<CalibrationParameters> cplist = new List<CalibrationParameters>();

        public string Des = "";
    }
}
