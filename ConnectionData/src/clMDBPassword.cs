/*
 * Removes or changes the password of a Jet .mdb file with the Jet 4.0 provider and ALTER DATABASE
 * PASSWORD. Each method first tries to open the file without a password and ignores any failure,
 * then opens it again in Share Exclusive mode, which Jet requires for a password change, and runs
 * the statement.
 */
using System.Data.OleDb;
using System.Data;
using System.Data.Common;

namespace ConnectionData
{
    public static class clMDBPassword
    {
        public static void doClearPassword(string sOrginPassword, string sMDBFile)
        {
            OleDbConnectionStringBuilder mConnectionString = new OleDbConnectionStringBuilder();
            mConnectionString.Provider = "Microsoft.Jet.OLEDB.4.0";
            mConnectionString.DataSource = sMDBFile;
            using ( OleDbConnection mOleDbCon = new OleDbConnection(mConnectionString.ConnectionString))
            {
                try
                {
                    // Any error from this first open is swallowed, so a wrong password or a
                    // missing file only shows up at the second open.
                    mOleDbCon.Open();
                }
                catch
                { }
            }

            // The original password is what opens the file; exclusive mode keeps other users out
            // while the password changes.
            mConnectionString["Jet OLEDB:Database Password"] = sOrginPassword;
            mConnectionString["Mode"] = "Share Exclusive";
            using (OleDbConnection mOleDbCon = new OleDbConnection(mConnectionString.ConnectionString))
            {
                if (ConnectionState.Open != mOleDbCon.State)
                {
                    mOleDbCon.Open();
                }

                // The syntax is new password first, then old. NULL as the new value removes the
                // password. A failure here is passed on to the caller.
                using (OleDbCommand mOleDbComm = new OleDbCommand(string.Format("ALTER DATABASE PASSWORD NULL [{0}]", sOrginPassword), mOleDbCon))
                {
                    try
                    {
                        mOleDbComm.ExecuteNonQuery();
                    }
                    catch
                    { throw; }
                }
            }
        }

        public static void doSetPassword(string sOrginPassword, string sNewPassword, string sMDBFile)
        {
            OleDbConnectionStringBuilder mConnectionString = new OleDbConnectionStringBuilder();
            mConnectionString.Provider = "Microsoft.Jet.OLEDB.4.0";
            mConnectionString.DataSource = sMDBFile;
            using (OleDbConnection mOleDbCon = new OleDbConnection(mConnectionString.ConnectionString))
            {
                try
                {
                    mOleDbCon.Open();
                }
                catch
                { }
            }

            // An empty original means the file has no password, so no password key is added to the
            // builder.
            if (sOrginPassword.Length != 0)
            {
                mConnectionString["Jet OLEDB:Database Password"] = sOrginPassword;
            }
            mConnectionString["Mode"] = "Share Exclusive";
            using (OleDbConnection mOleDbCon = new OleDbConnection(mConnectionString.ConnectionString))
            {
                if (ConnectionState.Open != mOleDbCon.State)
                {
                    mOleDbCon.Open();
                }

                string sSql = "";
                // For a file with no password, NULL stands in the old-password position of the
                // statement.
                if (sOrginPassword.Length == 0)
                {
                    sSql = string.Format("ALTER DATABASE PASSWORD [{0}] NULL", sNewPassword);
                }
                else
                {
                    // The format arguments are listed old then new, so {1}, the new password,
                    // comes first in the statement.
                    sSql = string.Format("ALTER DATABASE PASSWORD [{1}] [{0}]", sOrginPassword, sNewPassword);
                }
                using (OleDbCommand mOleDbComm = new OleDbCommand(sSql, mOleDbCon))
                {
                    // As in doClearPassword, errors here propagate to the caller.
                    mOleDbComm.ExecuteNonQuery();
                }
            }
        }
    }
}
