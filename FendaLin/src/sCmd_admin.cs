/*
 * Carries a user ID and password as two settable strings.
 */
namespace FendaLin
{
    public class sCmd_admin
    {
        public string userID { get; set; }
        public string pwd { get; set; }
    }
}
