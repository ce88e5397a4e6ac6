/*
 * Row-mapped record for one firmware entry. The DataRow constructor only forwards to LoadFrom,
 * which fills each field from the column of the same name through ConvertEx.
 */
using System;
using System.Data;
using WelreNor.Misc;

namespace WelreNor.DataType.IoT
{
    /// <summary>
    /// 固件
    /// </summary>
    [Serializable]
    public class Firmware : IDBIO
    {
        public long ID;
        /// <summary>产品名称 </summary>
        public string ProductName;

        /// <summary>
        /// 固件包 Id
        /// </summary>
        public long FWPID;

        /// <summary>描述 </summary>
        public string Description;
        public string FilePath;
        public string FileName;
        /// <summary> 固件发行日期</summary>
        public DateTime PublishDate;

        public Firmware()
        {
        }

        public Firmware(DataRow row)
        {
            this.LoadFrom(row);
        }

        /// <summary>
        /// Every column name must exist in the row's table, because the DataRow indexer throws
        /// ArgumentException for an unknown column.
        /// </summary>
        public void LoadFrom(DataRow row)
        {
            // Unlike the other reads here, ID passes 0 as an explicit second argument to
            // ConvertEx.ToLong.
            this.ID = ConvertEx.ToLong(row["ID"], 0);
            this.ProductName = ConvertEx.ToString(row["ProductName"]);
            this.FWPID = ConvertEx.ToLong(row["FWPID"]);
            this.Description = ConvertEx.ToString(row["Description"]);
            this.FilePath = ConvertEx.ToString(row["FilePath"]);
            this.FileName = ConvertEx.ToString(row["FileName"]);
            this.PublishDate = ConvertEx.ToDateTime(row["PublishDate"]);
        }
    }
}
