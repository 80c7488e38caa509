/*
 * Static helpers for device data: they turn byte buffers into hex text, read and write 4-byte
 * big-endian numbers, parse hex strings, trim labels and evaluate sensor formulas. SetVar produces
 * the four bytes that BytesToInt reads back. GetByteToString and SetVar both build text in the
 * shared str buffer and clear it first. FormulaTxt rewrites a RangeModel formula into bracketed
 * names and passes it to FormulaF. FormulaF sets the first bracketed name to 1 and evaluates the
 * rest with DataTable.Compute.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;

namespace Model.Bll
{
    public class Public
    {
        /// <summary>
        /// Shared by GetByteToString and SetVar; each clears it on entry, so its content lasts only
        /// until the next call to either of them.
        /// </summary>
        static StringBuilder str = new StringBuilder();
        /// <summary>
        /// Writes each byte as two lowercase hex digits followed by a space, trailing space
        /// included: {0x0A, 0xFF} gives "0a ff ". A null array throws inside the try and yields an
        /// empty string.
        /// </summary>
        public static string GetByteToString(byte[] readBuff)
        {
            try
            {
                str.Clear();
                for (int i = 0; i < readBuff.Length; i++)
                {
                    str.Append(readBuff[i].ToString("x").PadLeft(2, '0') + " ");
                }
                return str.ToString();
            }
            catch (Exception)
            {
                return "";
            }
        }
        /// <summary>  
        /// 将十六进制值转化为十进制值  
        /// </summary>  
        /// <param name="strColorValue">颜色的十六进制值</param>  
        /// <returns>颜色的十进制值</returns>  
        public static int GetHexadecimalValue(string strColorValue)
        {
            // Null input throws here, before the try. Each character's digit value is weighted by
            // 16 to the power of its distance from the end: "1F" gives 1*16 + 15 = 31, and an
            // empty string gives 0.
            char[] colorChar = strColorValue.ToCharArray();

            //保存十进制  
            int nResult = 0;

            try
            {
                for (int i = 0; i < colorChar.Length; i++)
                {
                    //定义临时变量,时刻保存  
                    //当前遍历出来的值  
                    string strTemp = colorChar[i].ToString().ToUpper();
                    //将A~F 的十六进制  
                    //转化为10~15 的十进制  
                    switch (strTemp)
                    {
                        // Letters are upper-cased first, so "a" and "A" both map to 10. Any other
                        // non-digit character makes Convert.ToInt32 throw, and the whole result
                        // becomes 0.
                        case "A":
                            strTemp = "10";
                            break;
                        case "B":
                            strTemp = "11";
                            break;
                        case "C":
                            strTemp = "12";
                            break;
                        case "D":
                            strTemp = "13";
                            break;
                        case "E":
                            strTemp = "14";
                            break;
                        case "F":
                            strTemp = "15";
                            break;
                    }
                    //求出Math.Pow(16,arry.Length-i-1)); 次方  
                    //如333--》3*16^2+3*16+3  
                    double db = Math.Pow(16, Convert.ToDouble(colorChar.Length - i - 1));
                    //求得相应次方的总和  
                    nResult += Convert.ToInt32(strTemp) * Convert.ToInt32(db);
                }
            }
            catch (Exception)
            {
                return 0;
            }

            return nResult;

        }
        /// <summary>
        /// Reads four bytes from offset as a big-endian signed int: 00 00 01 02 gives 258, and a
        /// first byte of 0x80 or more gives a negative value. offset+3 must lie inside the array.
        /// </summary>
        public static int BytesToInt(byte[] src, int offset)
        {
            int value = ((src[offset] & 0xFF) << 24) | ((src[offset + 1] & 0xFF) << 16) | ((src[offset + 2] & 0xFF) << 8) | (src[offset + 3] & 0xFF);
            return value;
        }
        public static float BytesToIntf(byte[] src, int offset)
        {
            // Builds the same big-endian number as unsigned, in float arithmetic, then divides by
            // one million: 00 0F 42 40 is 1000000 and gives 1.0. Values past 2^24 lose their low
            // digits in float.
            float value = ((src[offset] * 256f + src[offset + 1]) * 256 + src[offset + 2]) * 256 + src[offset + 3];
            value = value / 1000000f;
            return value;

        }
        public static double BytesToDoublt(byte[] src, int offset)
        {
            // Uses the signed int combination of BytesToInt, so a set top bit gives a negative
            // result. It then scales by one millionth and rounds to 8 decimals: 00 98 96 7F gives
            // 9.999999.
            double value = ((src[offset] & 0xFF) << 24) | ((src[offset + 1] & 0xFF) << 16) | ((src[offset + 2] & 0xFF) << 8) | (src[offset + 3] & 0xFF);
            value = Math.Round((value / 1000000.0), 8);
            return value;
        }
        /// <summary>  
        /// 将十六进制值转化为十进制值  
        /// </summary>  
        /// <param name="strColorValue">颜色的十六进制值</param>  
        /// <returns>颜色的十进制值</returns>  
        public static int GetHexadecimalValue1(string strColorValue)
        {
            // Same computation as GetHexadecimalValue, including 0 for a bad character or for nine
            // or more characters.
            char[] colorChar = strColorValue.ToCharArray();

            //保存十进制  
            int nResult = 0;

            try
            {
                for (int i = 0; i < colorChar.Length; i++)
                {
                    //定义临时变量,时刻保存  
                    //当前遍历出来的值  
                    string strTemp = colorChar[i].ToString().ToUpper();
                    //将A~F 的十六进制  
                    //转化为10~15 的十进制  
                    switch (strTemp)
                    {
                        case "A":
                            strTemp = "10";
                            break;
                        case "B":
                            strTemp = "11";
                            break;
                        case "C":
                            strTemp = "12";
                            break;
                        case "D":
                            strTemp = "13";
                            break;
                        case "E":
                            strTemp = "14";
                            break;
                        case "F":
                            strTemp = "15";
                            break;
                    }
                    //求出Math.Pow(16,arry.Length-i-1)); 次方  
                    //如333--》3*16^2+3*16+3  
                    double db = Math.Pow(16, Convert.ToDouble(colorChar.Length - i - 1));
                    //求得相应次方的总和  
                    nResult += Convert.ToInt32(strTemp) * Convert.ToInt32(db);
                }
            }
            catch (Exception)
            {
                return 0;
            }

            return nResult;

        }
        /// <summary>
        /// 根据ASCII码得出相应的符号
        /// </summary>
        /// <param name="asciiCode">十进制ASCII</param>
        /// <returns>返回成功则返回符号值，失败则抛出异常</returns>
        public static string Chr(int asciiCode)
        {
            // ASCIIEncoding decodes bytes above 127 to '?', so 128 to 255 are accepted but do not
            // give their Latin-1 character.
            if (asciiCode >= 0 && asciiCode <= 255)
            {
                ASCIIEncoding asciiEncoding = new ASCIIEncoding();
                byte[] byteArray = new byte[] { (byte)asciiCode };
                string strCharacter = asciiEncoding.GetString(byteArray);
                return (strCharacter);
            }
            else
            {
                throw new Exception("数字不在转换范围内");
            }
        }
        /// <summary>
        /// Scratch state for SetVar. arrb is replaced by a new array on each call, so arrays handed
        /// out earlier are not changed.
        /// </summary>
        static string s = string.Empty;
        static string[] arr = null;
        static byte[] arrb = null;
        public static byte[] SetVar(int n)
        {
            str.Clear();
            // x8 always yields eight lowercase hex digits, negative numbers as two's complement.
            // The loop below steps two characters per pass and pairs them into four tokens: 258
            // becomes "00000102", then "00 00 01 02", then the bytes {0, 0, 1, 2}, the layout
            // BytesToInt reads back.
            s = n.ToString("x8");
            for (int i = 0; i < s.Length; i++)
            {
                str.Append(s[i]);
                i++;
                str.Append(s[i]);
                str.Append(" ");
            }
            arr = str.ToString().TrimEnd(' ').Split(' ');
            arrb = new byte[arr.Length];
            for (int j = 0; j < arr.Length; j++)
            {
                arrb[j] = Convert.ToByte(arr[j], 16);
            }
            return arrb;
        }
        /// <summary>
        /// 转16进制字符串
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static string byteToHexStr(byte[] bytes)
        {
            // Upper-case hex with no separators: {0x0A, 0xFF} gives "0AFF". A null array gives an
            // empty string.
            string returnStr = "";

            if (bytes != null)
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    returnStr += bytes[i].ToString("X2");

                }
            }
            return returnStr;
        }
        static bool istrue = false;
        public static bool IsWhere(int SensorChannelID, List<int> ListID)
        {
            // istrue is never set to true, so the result is true only through the early return.
            // Entries equal to -1 are checked first and never match, even when SensorChannelID is
            // -1. A null list throws.
            istrue = false;
            for (int i = 0; i < ListID.Count; i++)
            {
                if (ListID[i] == -1) istrue = false;
                else if (SensorChannelID == ListID[i]) return true;
            }
            return istrue;
        }
        /// <summary>
        /// 截取文字
        /// </summary>
        /// <param name="title"></param>
        public static string SubStr(string title, int length)
        {
            // When truncating, length must be at least 3 or Substring throws; "abcdefgh" with 6
            // gives "abc...", exactly 6 characters.
            if (title.Length > length)
            {
                return title.Substring(0, length - 3) + "...";
            }
            else
            {
                // Space pairs are widened after padding, so the result can exceed length: "ab"
                // with 5 pads to "ab" plus three spaces, and the Replace turns that into "ab" plus
                // four spaces.
                return title.PadRight(length, ' ').Replace("  ", "   ");
            }
        }
        /// <summary>
        /// 计算公式的值
        /// </summary>
        /// <param name="txt"></param>
        /// <returns></returns>
        public static object FormulaObj(string txt)
        {
            // Empty or null text gives the boxed int 0; otherwise the returned object is whatever
            // type DataTable.Compute produces.
            if (string.IsNullOrEmpty(txt)) return 0;
            // Replaces every occurrence of the first bracketed name with 1 and evaluates the rest
            // with DataTable.Compute: "[Sensor_1]*2+3" gives 5. Text with no '[' is evaluated as it is.
            return new DataTable().Compute(txt.Contains("[") ? txt.Replace(string.Format("[{0}]", txt.Split('[', ']')[1]), "1") : txt, "");
        }
        /// <summary>
        /// TXT公式发生变化时，设置参数
        /// </summary>
        /// <param name="rm"></param>
        public static RangeModel FormulaTxt(RangeModel rm)
        {
            // rm and its Formula must not be null. constant_ names take priority: Sensor_ names
            // are bracketed only when no constant_ appears.
            string NewFormula = rm.Formula;
            if (NewFormula.Contains("constant_"))
            {
                for (int i = 0; i < 100; i++)
                {
                    // The (?!\d) lookahead stops constant_1 from matching inside constant_12. Only
                    // numbers 0 to 99 are wrapped, and SessionName ends as the highest-numbered
                    // name found.
                    if (Regex.IsMatch(NewFormula, string.Format("constant_{0}(?!\\d)", i)))
                    {
                        NewFormula = Regex.Replace(NewFormula, string.Format("constant_{0}(?!\\d)", i), string.Format("[constant_{0}]", i));
                        rm.SessionName = string.Format("constant_{0}", i);
                    }
                }
            }
            else if (NewFormula.Contains("Sensor_"))
            {
                for (int i = 0; i < 100; i++)
                {
                    if (Regex.IsMatch(NewFormula, string.Format("Sensor_{0}(?!\\d)", i)))
                    {
                        NewFormula = Regex.Replace(NewFormula, string.Format("Sensor_{0}(?!\\d)", i), string.Format("[Sensor_{0}]", i));
                        rm.SessionName = string.Format("Sensor_{0}", i);
                    }
                }
            }
            // Formula keeps the bracketed form.
            rm.Formula = NewFormula;
            // FormulaObj holds the value with the first bracketed name set to 1: "Sensor_3*2"
            // becomes "[Sensor_3]*2", SessionName becomes "Sensor_3" and FormulaObj becomes 2.
            rm.FormulaObj = FormulaF(NewFormula);
            return rm;
        }
        public static float FormulaF(string txt)
        {
            if (string.IsNullOrEmpty(txt)) return 0;
            // Same substitution as FormulaObj, with the result converted to float; empty or null
            // text gives 0.
            return Convert.ToSingle(new DataTable().Compute(txt.Contains("[") ? txt.Replace(string.Format("[{0}]", txt.Split('[', ']')[1]), "1") : txt, ""));
        }
        /// <summary>
        /// Every member is static, so instances carry no state.
        /// </summary>
        public Public()
        {
        }
    }
}
