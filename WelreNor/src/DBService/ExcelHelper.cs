/*
 * Reads one worksheet of an Excel workbook into a DataSet through the ACE OLE DB provider, taking
 * the first row as column names; errors go to a message box instead of being thrown.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace WelreNor.DBService
{
	public class ExcelHelper
	{
		public static DataSet LoadExcelAsDataSet(string fileFullPath, string excelSheetName)
		{
			DataSet dataSet = new DataSet();
		
			string strConn = "";
			// Both branches build the same string; IMEX=1 makes the provider read mixed-type
			// columns as text.
			if (fileFullPath.EndsWith(".xls", StringComparison.OrdinalIgnoreCase))//2003 or below
			{
				strConn = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source="
				 + fileFullPath + ";" + ";Extended Properties=\"Excel 12.0;HDR=YES;IMEX=1\"";
			}
			else if (fileFullPath.EndsWith(".xlsx", StringComparison.OrdinalIgnoreCase))//2007 or higher
			{
				strConn = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source="
				  + fileFullPath + ";" + ";Extended Properties=\"Excel 12.0;HDR=YES;IMEX=1\"";
			}
			
			try
			{
				// $ 代表一个 sheet页面
				string tableString = string.Format(" SELECT * FROM [{0}$]", excelSheetName);	
				// A sheet named Sheet1 is queried as [Sheet1$].
				using (OleDbConnection connection = new OleDbConnection(strConn))
				{
					using (OleDbDataAdapter adapter = new OleDbDataAdapter(tableString, connection))
					{
						connection.Open();
						adapter.Fill(dataSet);
					}
				}
			}
			catch (Exception err)
			{
				MessageBox.Show(err.Message);
			}
			// After a failure this may be a DataSet with no tables.
			return dataSet;
		}
	}
}
