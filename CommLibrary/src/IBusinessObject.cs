using System.Collections;
using System.Data;

namespace CommLibrary
{
    /// <summary>
    /// What the Access and the SQL Server record base classes (BusinessObjectAccess,
    /// BusinessObjectMssql) both offer.
    /// </summary>
    public interface IBusinessObject
    {
        string ConnStr { get; set; }
        ArrayList WhereList { get; }
        ArrayList OrderByList { get; }
        int DoInsert();
        int DoUpdate();
        int DoDelete();
        int DoSelectOne();
        DataSet DoSelect();
        int DoSelect(ref DataSet ds);
        int DoUpdateSchema();
        bool IsValid(out string invalidReason);
        bool IsValid();
    }
}
