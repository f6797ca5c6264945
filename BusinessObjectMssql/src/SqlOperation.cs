/*
 * Derives from BusinessObjectMssql with nothing added, exposing only the inherited connection
 * setup and SQL helpers.
 */
namespace BusinessObjectMssql
{
    public class SqlOperation:BusinessObjectMssql
    {
        public SqlOperation()
        { 

        }
    }
}
