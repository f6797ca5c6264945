/*
 * Holds two select-all query strings, one over dep and one over emp.
 */
namespace TorleRel
{
    public class DataSourceMSSQLCmd
    {
        public string dept = "select * from dep";
        public string emp = "select * from emp";

    }
}
