// Stand-in for the framework's System.Data.OleDb parameter, its collection and OleDbType (Access
// through Jet/ACE OLE DB, not here). Values are handed to SQLite in the form the column keeps.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;

namespace System.Data.OleDb
{
    public enum OleDbType
    {
        Empty = 0, SmallInt = 2, Integer = 3, Single = 4, Double = 5, Currency = 6, Date = 7, BSTR = 8,
        IDispatch = 9, Error = 10, Boolean = 11, Variant = 12, IUnknown = 13, Decimal = 14, TinyInt = 16,
        UnsignedTinyInt = 17, UnsignedSmallInt = 18, UnsignedInt = 19, BigInt = 20, UnsignedBigInt = 21,
        Filetime = 64, Guid = 72, Binary = 128, Char = 129, WChar = 130, Numeric = 131, DBDate = 133,
        DBTime = 134, DBTimeStamp = 135, PropVariant = 138, VarNumeric = 139, VarChar = 200,
        LongVarChar = 201, VarWChar = 202, LongVarWChar = 203, VarBinary = 204, LongVarBinary = 205
    }

    public sealed class OleDbParameter : DbParameter, ICloneable
    {
        private OleDbType _type = OleDbType.VarWChar;
        private bool _typeSet;
        private object _value;
        internal OleDbParameterCollection Parent;

        public OleDbParameter() { }
        public OleDbParameter(string name, object value) { ParameterName = name; Value = value; }
        public OleDbParameter(string name, OleDbType dataType) { ParameterName = name; OleDbType = dataType; }
        public OleDbParameter(string name, OleDbType dataType, int size) : this(name, dataType) { Size = size; }
        public OleDbParameter(string name, OleDbType dataType, int size, string srcColumn) : this(name, dataType, size) { SourceColumn = srcColumn; }

        public OleDbType OleDbType
        {
            get { return _typeSet || _value == null ? _type : AccessTypes.OleDbTypeOf(_value.GetType()); }
            set { _type = value; _typeSet = true; }
        }

        public override DbType DbType
        {
            get { return AccessTypes.DbTypeOf(OleDbType); }
            set { OleDbType = AccessTypes.OleDbTypeOf(value); }
        }

        public override void ResetDbType() { _typeSet = false; }
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; } = string.Empty;
        public override int Size { get; set; }
        public override string SourceColumn { get; set; } = string.Empty;
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public override object Value { get { return _value; } set { _value = value; } }

        object ICloneable.Clone()
        {
            OleDbParameter p = (OleDbParameter)MemberwiseClone();
            p.Parent = null;
            return p;
        }

        public override string ToString() { return ParameterName; }

        /// <summary>
        /// The value as SQLite keeps it: dates as "yyyy-MM-dd HH:mm:ss" text, Yes/No as 1/0, a
        /// number type given text as that number; text that is no number is Access's type mismatch.
        /// </summary>
        internal object BoundValue()
        {
            object v = _value;
            if (v == null || v is DBNull) return DBNull.Value;
            OleDbType t = OleDbType;
            if (v is DateTime) return ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            if (v is bool) return (bool)v ? 1 : 0;
            if (v is decimal) return (double)(decimal)v;
            if (v is Enum) return Convert.ToInt64(v);
            if (v is string && _typeSet)
            {
                string s = (string)v;
                switch (t)
                {
                    case OleDbType.SmallInt: case OleDbType.Integer: case OleDbType.TinyInt: case OleDbType.BigInt:
                    case OleDbType.UnsignedTinyInt: case OleDbType.UnsignedSmallInt: case OleDbType.UnsignedInt: case OleDbType.UnsignedBigInt:
                    case OleDbType.Single: case OleDbType.Double: case OleDbType.Currency: case OleDbType.Decimal:
                    case OleDbType.Numeric: case OleDbType.VarNumeric:
                        if (s.Trim().Length == 0) return DBNull.Value;
                        double d;
                        if (!double.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out d))
                            throw new OleDbException("Data type mismatch in criteria expression.", null);
                        if (d == Math.Floor(d) && Math.Abs(d) < 9e15) return (long)d;
                        return d;
                    case OleDbType.Date: case OleDbType.DBDate: case OleDbType.DBTimeStamp:
                        if (s.Trim().Length == 0) return DBNull.Value;
                        DateTime dt;
                        if (DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
                            return dt.ToString(t == OleDbType.DBDate ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                        throw new OleDbException("Data type mismatch in criteria expression.", null);
                }
            }
            return v;
        }
    }

    public sealed class OleDbParameterCollection : DbParameterCollection
    {
        private readonly List<OleDbParameter> _items = new List<OleDbParameter>();
        private readonly object _sync = new object();

        public new OleDbParameter this[int index] { get { return _items[index]; } set { SetParameter(index, value); } }
        public new OleDbParameter this[string name] { get { return (OleDbParameter)GetParameter(name); } set { SetParameter(name, value); } }

        public OleDbParameter Add(OleDbParameter value)
        {
            if (value == null) throw new ArgumentNullException(nameof(value));
            if (value.Parent != null)
                throw new ArgumentException("The OleDbParameter is already contained by another OleDbParameterCollection.");
            value.Parent = this;
            _items.Add(value);
            return value;
        }

        public OleDbParameter Add(string name, object value) { return Add(new OleDbParameter(name, value)); }
        public OleDbParameter Add(string name, OleDbType type) { return Add(new OleDbParameter(name, type)); }
        public OleDbParameter Add(string name, OleDbType type, int size) { return Add(new OleDbParameter(name, type, size)); }
        public OleDbParameter AddWithValue(string name, object value) { return Add(new OleDbParameter(name, value)); }

        public override int Add(object value) { Add((OleDbParameter)value); return _items.Count - 1; }
        public override void AddRange(Array values) { foreach (object v in values) Add(v); }

        public override void Clear()
        {
            foreach (OleDbParameter p in _items) p.Parent = null;
            _items.Clear();
        }

        public override bool Contains(object value) { return _items.Contains(value as OleDbParameter); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)_items).CopyTo(array, index); }
        public override int Count { get { return _items.Count; } }
        public override IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
        public override int IndexOf(object value) { return _items.IndexOf(value as OleDbParameter); }

        public override int IndexOf(string parameterName)
        {
            return _items.FindIndex(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase));
        }

        public override void Insert(int index, object value)
        {
            OleDbParameter p = (OleDbParameter)value;
            Add(p);
            _items.RemoveAt(_items.Count - 1);
            _items.Insert(index, p);
        }

        public override void Remove(object value)
        {
            OleDbParameter p = (OleDbParameter)value;
            if (_items.Remove(p)) p.Parent = null;
        }

        public override void RemoveAt(int index) { _items[index].Parent = null; _items.RemoveAt(index); }
        /// <summary>
        /// A name not in the collection makes IndexOf give -1, so the list throws
        /// ArgumentOutOfRangeException here and in SetParameter by name. The framework's collection
        /// throws IndexOutOfRangeException naming the parameter.
        /// </summary>
        public override void RemoveAt(string parameterName) { RemoveAt(IndexOf(parameterName)); }
        public override object SyncRoot { get { return _sync; } }

        protected override DbParameter GetParameter(int index) { return _items[index]; }

        protected override DbParameter GetParameter(string parameterName)
        {
            int i = IndexOf(parameterName);
            if (i < 0) throw new IndexOutOfRangeException("An OleDbParameter with ParameterName '" + parameterName + "' is not contained by this OleDbParameterCollection.");
            return _items[i];
        }

        protected override void SetParameter(int index, DbParameter value)
        {
            _items[index].Parent = null;
            OleDbParameter p = (OleDbParameter)value;
            p.Parent = this;
            _items[index] = p;
        }

        protected override void SetParameter(string parameterName, DbParameter value) { SetParameter(IndexOf(parameterName), value); }
    }
}
