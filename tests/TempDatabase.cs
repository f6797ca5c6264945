using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using BusinessObjectAccess;
using CommLibrary;

namespace Tests
{
    /// <summary>
    /// The empty database the build makes (HAMS.mdb and any other files named), copied to a temp
    /// folder that clHAMSConnection points at; clHAMSConnection's static fields are put back and
    /// the folder deleted on Dispose.
    /// </summary>
    public abstract class TempDatabase : IDisposable
    {
        private readonly Dictionary<FieldInfo, object> saved;
        protected readonly string dir;
        protected readonly Operation op;

        /// <param name="prefix">The start of the temp folder's name.</param>
        /// <param name="operation">Whether to make <see cref="op"/> on the copied database.</param>
        /// <param name="extraFiles">Files of the test's base directory to copy after HAMS.mdb.</param>
        protected TempDatabase(string prefix, bool operation, params string[] extraFiles)
        {
            saved = typeof(clHAMSConnection).GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)
                .ToDictionary(f => f, f => f.GetValue(null));
            dir = Path.Combine(Path.GetTempPath(), prefix + Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(dir);
            foreach (string f in new[] { "HAMS.mdb" }.Concat(extraFiles))
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, f), dir + f);
            clHAMSConnection.HamsPath = dir;
            clHAMSConnection.DbPass = "";
            if (operation)
                op = new Operation();
        }

        public virtual void Dispose()
        {
            foreach (var kv in saved) kv.Key.SetValue(null, kv.Value);
            Directory.Delete(dir, true);
        }

        /// <summary>An instance field of o, public or not.</summary>
        protected static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }
    }
}
