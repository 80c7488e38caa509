/*
 * Plain data holders for device display. DianLiang groups a parent ID with its SheBei children, a
 * charge value, a title, a channel and a pattern flag. ListViewModel and ListViewItemModel
 * describe one list row and its items, with online state, flags and a colour. Only
 * ListViewItemModel is marked Serializable.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Model
{
    public class DianLiang
    {
        /// <summary>
        /// 父ID
        /// </summary>
        public int ParentID = 0;
        /// <summary>
        /// 子ID
        /// </summary>
        public List<SheBei> SubListID= new List<SheBei>();
        /// <summary>
        /// 电量
        /// </summary>
        public int DianliangVal = 0;

        public string title = "";
        /// <summary>
        /// 设备所属通道
        /// </summary>
        public int sensorChannalID = 0;
        public bool Pattern = false;
      
    }
    public class ListViewModel
    {
        public int EID = 0;
        public int ID;
        public string title;
        public string dianliang;
        /// <summary>
        /// 0->闪红点1->红点2->绿点
        /// </summary>
        public int dlstate = 1;
        public List<ListViewItemModel> ID2 = new List<ListViewItemModel>();
        /// <summary>
        /// 设备是否在线
        /// </summary>
        public bool isOnline = false;
        /// <summary>
        /// Colour starts gray, as in ListViewItemModel and SheBei.
        /// </summary>
        public Color color = Color.Gray;
    }
    [Serializable]
    public class ListViewItemModel
    {
        public int EID;
        public int ID;
        public string title;
        public string Tag;
        public int SensorChannelID;
        public int DataIndex = 0;
        public bool IsCurrent = true;//属性值，用以判断 IO里面的数据是否已经发生改变。为 true 表示 数据没有发生改变
        public bool iscustom = false;
        public string ImageKey = "";
        public Color color=Color.Gray;
    }
}
