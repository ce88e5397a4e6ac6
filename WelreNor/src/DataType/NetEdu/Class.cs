/*
 * Pairs a classroom id with its member ids for network transfer. Writing and reading must keep the
 * same order, the id first and the member list second.
 */
using System;
using System.Collections.Generic;

namespace WelreNor.DataType.NetEdu
{
    [Serializable]
    public class Class : WelreNor.DataType.INetworkPackageSupport
    {
        /// <summary>
        /// 班级信息
        /// </summary>
        public long ClassroomID;
        /// <summary>
        /// 班级成员
        /// </summary>
        public List<long> Members;


        public void WriteToNetworkPackage(Data package)
        {
            package.WriteLong(this.ClassroomID);
            package.WriteLongList(this.Members);
        }

        /// <summary>
        /// Reading assigns Members from the package, replacing any earlier list reference.
        /// </summary>
        public void ReadFromNetworkPackage(Data package)
        {
            this.ClassroomID = package.ReadLong();
            this.Members = package.ReadLongList();
        }
    }
}
