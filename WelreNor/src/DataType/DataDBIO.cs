/*
 * Maps plain data classes onto tables in the db argument by reflecting over their public fields:
 * the table is named after the type, and each field becomes a column typed by
 * ConvertEx.ToDbColumnType. The schema update creates the table if needed, adds or retypes its
 * columns, and also adds two extra columns, DELETED and COMPANY_ID. Row writes send every field
 * except ID as column/value pairs matched on ID and COMPANY_ID, and row reads copy non-null column
 * values back into fields.
 */
using WelreNor.DBService;
using WelreNor.Misc;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelreNor.DataType
{
    public static class DataDBIO
    {
        public static bool UpdateDataTableStructure_FromDataType<T>(Db db)
        {
            Type dataType = typeof(T);
            // The first failing step stops the update and returns false; column changes made
            // before it are kept.
            if(!db.ExistTable(dataType.Name))
                if(!db.CreateTable(dataType.Name))
                    return false;
            // Only public fields become columns, static ones included; properties are ignored.
            foreach (var field in dataType.GetFields())
            {
                if(!UpdateColumnStructure_FromDataField(db, dataType.Name, field.Name,field.FieldType))
                {
                    return false;
                }
            }
            if (!UpdateColumnStructure_FromDataField(db, dataType.Name, "DELETED", typeof(bool)))
            {
                return false;
            }
            if (!UpdateColumnStructure_FromDataField(db, dataType.Name, "COMPANY_ID", typeof(Int64)))
            {
                return false;
            }
            return true;
        }

        public static bool UpdateColumnStructure_FromDataField(Db db, string tableName, string colName, Type colDataType)
        {
            // The column list is fetched again for each column, and a column is retyped only when
            // its stored type name differs as a string from the converted one.
            Dictionary<string, DbColumnInfo> existDBColumnInfos = db.GetAllColumns_Dictionary(tableName);
            string colDBDataType = ConvertEx.ToDbColumnType(colDataType);
            if (existDBColumnInfos.ContainsKey(colName))
            {
                if (existDBColumnInfos[colName].ColTypeName != colDBDataType)
                {
                    if (!db.ModifyColumn(tableName, colName, colDBDataType))
                    {
                        return false;
                    }
                }
            }
            else
            {
                if (!db.InsertColumn(tableName, colName, colDBDataType))
                {
                    return false;
                }
            }
            return true;
        }

        public static long UpdateDataRowValues_FromDataValue<T>(Db db, T dataObj, long where_ID, long where_COMPANY_ID)
        {
            Type type = typeof(T);
            List<object> columnsAndValues = new List<object>();
            foreach (var field in type.GetFields())
            {
                if (field.Name != "ID")
                {
                    // Values go in as a flat list that alternates column name and value, such as
                    // {"Name","x","Price",3}; ID is left out because it is part of the match
                    // condition instead.
                    columnsAndValues.Add(field.Name);
                    columnsAndValues.Add(field.GetValue(dataObj));
                }
            }
            // COMPANY_ID is both written and matched on, so a newly inserted row gets the same
            // company id it was looked up by.
            columnsAndValues.AddRange(new object[] { "COMPANY_ID", where_COMPANY_ID });
            return db.UpdateRow_Or_InsertRowIfNotExist(type.Name, columnsAndValues.ToArray(), new object[] { "ID", where_ID, "COMPANY_ID", where_COMPANY_ID }, DbRowSelectMode.MarkNotDeletedRow);
        }

        public static T ConvertDataRowToDataObject<T>(System.Data.DataRow row)
        {
            T obj = Activator.CreateInstance<T>();
            Type type = typeof(T);
            foreach (var field in type.GetFields())
            {
                // Values are assigned as stored, so a column whose type differs from the field's
                // type makes SetValue throw, and a null column leaves the field at its default.
                // Every field needs a column here, because IsNull throws for a missing column
                // name.
                if (!row.IsNull(field.Name))
                    field.SetValue(obj, row[field.Name]);
            }
            return obj;
        }

        public static int DeleteDataRow(Db db, string tableName, long where_ID)
        {
            return db.DeleteRow(tableName, new object[] { "ID", where_ID }, DbRowDeleteMode.MarkDelete);
        }

        public static void UpdateDataObjectFiledValue_FromDataRow<T>(T obj, System.Data.DataRow row)
        {
            Type type = typeof(T);
            var fields = type.GetFields();
            foreach (var field in fields)
            {
                // Fields without a matching column, or whose value is null, keep their current
                // value, so an existing object can be partly updated.
                if (row.Table.Columns.Contains(field.Name) && !row.IsNull(field.Name))
                {
                    field.SetValue(obj, row[field.Name]);
                }
            }
        }
    }
}
