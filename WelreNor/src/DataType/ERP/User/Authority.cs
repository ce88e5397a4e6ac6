/*
 * Defines the fixed set of permission names as string constants grouped by feature area. Items
 * gathers every one of them by reflection, so callers can list all permissions without a hand-kept
 * array, and adding a constant is enough for it to appear there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Transactions;
using System.Data.SqlClient;
using System.Data;

namespace WelreNor.DataType.ERP.User
{
	public static class Authority
	{
		/// <summary>
		/// Type.GetFields() returns public fields, and constants count as public static fields, so
		/// each value is read with a null target. Reflection does not promise declaration order,
		/// and two constants with the same text would both appear.
		/// </summary>
		public static string[] Items
		{
			get
			{
				List<string> list = new List<string>();

				Type type = typeof(Authority);
				FieldInfo[] fis = type.GetFields();
				foreach (FieldInfo fi in fis)
				{
					list.Add(fi.GetValue(null).ToString());
				}

				return list.ToArray();
			}
		}

		/// <summary>
		/// Items returns these values, not the identifiers. Renaming an identifier leaves the text
		/// callers see unchanged, while editing a value changes it.
		/// </summary>
		public const string ClearDatabase = "清空数据库";

		public const string View_Product = "产品信息-查看";
		public const string Manage_Product = "产品信息-管理";

		public const string Edit_UserAuthority_ChangeOrderStatus = "设置采购/销售单工作流权限";

		/// <summary>
		/// Sale-order permissions come in own/everyone pairs. Viewing everyone's orders is split
		/// into three separate grants: goods, client and money details.
		/// </summary>
		public const string Add_SaleOrder = "销售单-开单";
		public const string View_MySaleOrder = "销售单-自己的-查看";
        public const string View_AllSaleOrder_GoodsInfo = "销售单-所有人的-查看-货物信息";
        public const string View_AllSaleOrder_ClientInfo = "销售单-所有人的-查看-客户信息";
        public const string View_AllSaleOrder_MoneyInfo = "销售单-所有人的-查看-财务信息";
		public const string MySaleOrder_Lock = "销售单-自己的-锁定";
		public const string AllSaleOrder_Lock = "销售单-所有人的-锁定";

		/// <summary>
		/// Procurement has a separate grant for viewing everyone's orders without customer and
		/// amount details, alongside the full view.
		/// </summary>
		public const string Add_ProcureOrder = "采购单-开单";
        public const string View_MyProcureOrder = "采购单-自己的-查看";
        public const string MyProcureOrder_Lock = "采购单-自己的-锁定";
        public const string View_AllProcureOrder = "采购单-所有人的-查看";
        public const string AllProcureOrder_Lock = "采购单-所有人的-锁定/解锁";
        public const string View_AllProcureOrder_NoCustomerAndMoneyInfo = "采购单-所有人的-查看（不带客户和金额信息）";

        public const string View_Inventory = "库存-查看";
        public const string Modify_Inventory = "库存-修改";

        public const string View_Profit = "毛利润-查看";

		public const string View_MySalary = "工资表-自己的-查看";
		public const string View_AllSalary = "工资表-所有人的-查看";
		public const string Audit_Salary = "工资表-所有人的-审核";

        public const string View_Log = "用户日志-查看";
        
        public const string Add_MyCustomer = "客户-自己的-添加";
        public const string Edit_MyCustomer = "客户-自己的-编辑";
		public const string View_MyCustomer = "客户-自己的-查看";
        public const string View_CustomerModifyHistory = "客户-查看修改历史";
		public const string View_AllCustomer = "客户-所有人的-查看";
        public const string Edit_AllCustomer = "客户-所有人的-编辑";
		public const string Delete_AllCustomer = "客户-所有人的-删除";
        public const string Customer_All_SetOwner = "客户-所有人的-转让";

        public const string Add_MySupplier = "供应商-自己的-添加";
        public const string Edit_MySupplier = "供应商-自己的-编辑";
        public const string View_MySupplier = "供应商-自己的-查看";
        public const string Delete_MySupplier = "供应商-自己的-删除";
        public const string View_AllSupplier = "供应商-所有人的-查看";
        public const string Edit_AllSupplier = "供应商-所有人的-编辑";
        public const string Delete_AllSupplier = "供应商-所有人的-删除";

        public const string Edit_Express = "快递-快递公司信息、快递单排版-编辑";
        public const string Print_CourierReceipt = "快递-快递单-打印";

		public const string News_Edit = "新闻-编辑";
		public const string FAQ_Edit = "FAQ-编辑";
		public const string LeaveMessage_Edit = "留言-编辑";

		public const string Upload_File = "上传-文件";
		public const string Download_Edit = "文件下载-编辑";

		public const string Manage_User = "员工帐号-管理";

		public const string View_CommitionRate = "提成规则-查看";
		public const string Edit_CommitionRate = "提成规则-编辑";

        public const string Edit_OrganizationRole = "公司部门职位-编辑";
		public const string Edit_Authority = "用户权限-编辑";

        /// <summary>
        /// Warehouse in/out documents have separate grants for saving, making valid and deleting.
        /// </summary>
        public const string WarehouseIO_Save = "保存出入库单";
        public const string WarehouseIO_ChangeValid = "出入库单生效";
        public const string WarehouseIO_Delete = "删除出入库单";

        public const string Marketing = "市场营销";

        public const string CloudDisk_Manage = "管理云盘";
        public const string CloudDisk_View = "查看云盘";

        public const string IoT_ManageDevice = "管理设备";
        public const string IoT_ViewIoTData = "查看物联网数据";
    }
}
