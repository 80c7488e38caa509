/*
 * Builds a one-row product and work-mode table for sensor 1 from the first two arguments and
 * selects the light-gate mode from it on the shared PhotoGata instance. It prints that mode's
 * name, then turns each remaining argument from hex into bytes, logs them and prints what
 * ParseData decodes.
 */
using System;
using System.Collections.Generic;
using JalreRio;
using log4;
using Model;
using Model.Bll;

namespace Example
{
    /// <summary>
    /// Example TYPE WMID HEX...: selects the light-gate mode of a sensor whose product and
    /// work-mode row has blank type TYPE and work mode WMID, then decodes each HEX record.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            // int.Parse throws when either of the first two arguments is missing or is not a
            // number.
            List<ProductAndWorkModeDiagram> table = new List<ProductAndWorkModeDiagram>
            {
                new ProductAndWorkModeDiagram { SensorID = 1, TypeBlankD = int.Parse(args[0]), WMID = int.Parse(args[1]) }
            };
            PhotoGata.Instance.SetPhotoGataMode(1, table, new List<TypeBlank>());
            Console.WriteLine(PhotoGata.Instance.GetRangeName(""));
            for (int i = 2; i < args.Length; i++)
            {
                string hex = args[i].Replace(" ", "");
                // An odd count of hex digits drops the last digit, since the length is halved with
                // integer division.
                byte[] record = new byte[hex.Length / 2];
                for (int j = 0; j < record.Length; j++)
                {
                    record[j] = (byte)Public.GetHexadecimalValue(hex.Substring(j * 2, 2));
                }
                LogMgr.Instance.Info(Public.GetByteToString(record));
                // The lists are new for each record, so one record's values never show up under
                // the next.
                List<float> a = new List<float>(), b = new List<float>(), l0 = new List<float>(), l1 = new List<float>();
                // Prints whether ParseData accepted the record; a refused record leaves these
                // lists empty.
                Console.WriteLine(PhotoGata.Instance.ParseData(record, ref a, ref b, ref l0, ref l1));
                Console.WriteLine("A: " + string.Join(" ", a));
                Console.WriteLine("B: " + string.Join(" ", b));
                Console.WriteLine("0: " + string.Join(" ", l0));
                Console.WriteLine("1: " + string.Join(" ", l1));
            }
        }
    }
}
