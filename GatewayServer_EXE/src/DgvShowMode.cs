using System;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]

namespace GatewayServer_EXE
{
    /// <summary>
    /// 读数表格（Dgv）显示哪些设备：Form_SelectMac 的选择结果
    /// </summary>
    public enum DgvShowMode
    {
        /// <summary>
        /// 全部设备
        /// </summary>
        All,
        /// <summary>
        /// 只显示勾选的设备
        /// </summary>
        Partial
    }
}
