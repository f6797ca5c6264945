/*
 * Reads Product_Id, ProductCode and ProductName from Product, filtered and sorted by the base
 * class's WhereList and OrderByList, through a DBAccessor opened and disposed per call.
 */
using System.Data;

namespace BusinessObjectMssql
{
    public class Garbetix3_Product:BusinessObjectMssql
    {
        public override DataSet DoSelect()
        {
            this.SqlStr = "SELECT Product_Id , ProductCode , ProductName FROM Product";
            this.SqlStr = this.SqlStr + this.BindWhere() + this.BindOrder();

            PersistentMSsql.DBAccessor objDBAccessor = new PersistentMSsql.DBAccessor(this.ConnStr);
            DataSet ds = new DataSet();
            objDBAccessor.ExecuteQuery(this.SqlStr, CommandType.Text, null, ref ds);
            objDBAccessor.Dispose();
            return ds;
        }


    }
}
