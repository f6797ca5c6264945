/*
 * Maps one row of the AuthGroupDUCardData table onto an object whose fields hold the column
 * values. Insert and update send every field as a positional OLE DB parameter. Delete and
 * single-row load match on the device and card pair. The two DoSelect overloads return the rows
 * chosen by the base class's BindWhere and BindOrder text. Each method builds its statement in the
 * inherited SqlStr, runs it through a new DBAccessor made from the inherited ConnStr, and then
 * disposes that accessor. Between calls the object keeps only its field values and the last
 * statement left in SqlStr.
 */
using PersistentAccess;
using System;
using System.Data;
using System.Linq;

namespace BusinessObjectAccess
{
	/// <summary>
	/// One row of the AuthGroupDUCardData table. Update, delete and single-row load all find the
	/// row by the DeployDevice_Id and Card_Id pair, so set both before calling them.
	/// </summary>
	public class AuthGroupDUCardData : BusinessObjectAccess
	{



		/// <summary>
		/// Every string field starts empty and every int starts at 0. A field the caller never sets
		/// is written as an empty string or 0, not as NULL.
		/// </summary>
		private string _deploydevice_id = string.Empty;
		/// <summary>
		/// Second half of the key pair. It is declared with size 30 in every parameter list, while
		/// the device half uses 20.
		/// </summary>
		private string _card_id = string.Empty;
		/// <summary>
		/// Declared with size 50 in both the insert and the update parameter lists.
		/// </summary>
		private string _emp_id = string.Empty;
		/// <summary>
		/// The widest text parameter in the class, declared with size 255.
		/// </summary>
		private string _emp_cname = string.Empty;
		private string _address = string.Empty;
		private string _addressext = string.Empty;
		/// <summary>
		/// Declared with size 6, the smallest text parameter apart from the one-character change
		/// flag.
		/// </summary>
		private string _nodeid = string.Empty;
		/// <summary>
		/// An int column that DoSelectOne parses back from its string form, so a NULL in the
		/// database makes the load throw.
		/// </summary>
		private int _act = 0;
		private string _emp_pin = string.Empty;
		/// <summary>
		/// Declared with size 50, the same size as the employee and department identifiers.
		/// </summary>
		private string _msg_id = string.Empty;
		/// <summary>
		/// Sent with size 10 and read back as plain text, so the column's own value is kept as is.
		/// </summary>
		private string _dualcard = string.Empty;
		/// <summary>
		/// Both dates start at DateTime.MinValue. An insert or update that never sets them writes
		/// year 1.
		/// </summary>
		private System.DateTime _card_startdate = System.DateTime.MinValue;
		/// <summary>
		/// Paired with the start date. Nothing here checks that the end date falls after the start
		/// date.
		/// </summary>
		private System.DateTime _card_enddate = System.DateTime.MinValue;
		/// <summary>
		/// Handled like the D columns: an int sent with size 4 and parsed back through
		/// Convert.ToInt32.
		/// </summary>
		private int _hoilyday = 0;
		/// <summary>
		/// D1 to D30 map one to one onto the columns D1 to D30 and are read and written as plain
		/// integers.
		/// </summary>
		private int _d1 = 0;
		private int _d2 = 0;
		private int _d3 = 0;
		private int _d4 = 0;
		private int _d5 = 0;
		private int _d6 = 0;
		private int _d7 = 0;
		private int _d8 = 0;
		private int _d9 = 0;
		private int _d10 = 0;
		private int _d11 = 0;
		private int _d12 = 0;
		private int _d13 = 0;
		private int _d14 = 0;
		private int _d15 = 0;
		private int _d16 = 0;
		private int _d17 = 0;
		private int _d18 = 0;
		private int _d19 = 0;
		private int _d20 = 0;
		private int _d21 = 0;
		private int _d22 = 0;
		private int _d23 = 0;
		private int _d24 = 0;
		private int _d25 = 0;
		private int _d26 = 0;
		private int _d27 = 0;
		private int _d28 = 0;
		private int _d29 = 0;
		private int _d30 = 0;
		/// <summary>
		/// Declared with size 1, so it is meant to hold one character.
		/// </summary>
		private string _ischange = string.Empty;
		/// <summary>
		/// Declared with size 30, the same as the card key it sits beside.
		/// </summary>
		private string _newcard_no = string.Empty;

		/// <summary>
		/// Last column in every list. In DoUpdate its parameter comes just before the two key
		/// parameters.
		/// </summary>
		private string _dep_id = string.Empty;



		/// <summary>
		/// Sets no connection string itself. Every method hands whatever ConnStr the base class
		/// holds to a new DBAccessor.
		/// </summary>
		public AuthGroupDUCardData() : base()
		{
		}
		#region "property"
		/// <summary>
		/// Key half read by DoUpdate, DoDelete and DoSelectOne to find the row. DoSelectOne also
		/// overwrites it with the stored value.
		/// </summary>
		public string Deploydevice_id
		{
			get
			{
				return _deploydevice_id;
			}
			set
			{
				_deploydevice_id = value;
			}
		}

		/// <summary>
		/// Other key half, used together with Deploydevice_id in every WHERE clause of this class.
		/// </summary>
		public string Card_id
		{
			get
			{
				return _card_id;
			}
			set
			{
				_card_id = value;
			}
		}

		public string Emp_id
		{
			get
			{
				return _emp_id;
			}
			set
			{
				_emp_id = value;
			}
		}

		/// <summary>
		/// Sent with size 255. A value set here round-trips through DoSelectOne as plain text.
		/// </summary>
		public string Emp_cname
		{
			get
			{
				return _emp_cname;
			}
			set
			{
				_emp_cname = value;
			}
		}

		public string Address
		{
			get
			{
				return _address;
			}
			set
			{
				_address = value;
			}
		}

		public string Addressext
		{
			get
			{
				return _addressext;
			}
			set
			{
				_addressext = value;
			}
		}

		/// <summary>
		/// Sent with size 6 in insert and update.
		/// </summary>
		public string Nodeid
		{
			get
			{
				return _nodeid;
			}
			set
			{
				_nodeid = value;
			}
		}

		/// <summary>
		/// Plain int. The value is stored as given, with no range check in this class.
		/// </summary>
		public int Act
		{
			get
			{
				return _act;
			}
			set
			{
				_act = value;
			}
		}

		/// <summary>
		/// Sent as text of size 10 and read back with ToString, so leading zeros survive the round
		/// trip.
		/// </summary>
		public string Emp_pin
		{
			get
			{
				return _emp_pin;
			}
			set
			{
				_emp_pin = value;
			}
		}

		public string Msg_id
		{
			get
			{
				return _msg_id;
			}
			set
			{
				_msg_id = value;
			}
		}

		public string Dualcard
		{
			get
			{
				return _dualcard;
			}
			set
			{
				_dualcard = value;
			}
		}

		/// <summary>
		/// DoSelectOne replaces this with the stored date parsed back from text, so the time part
		/// comes back as midnight.
		/// </summary>
		public System.DateTime Card_startdate
		{
			get
			{
				return _card_startdate;
			}
			set
			{
				_card_startdate = value;
			}
		}

		/// <summary>
		/// Same handling as Card_startdate, including the year-1 value when it is never set.
		/// </summary>
		public System.DateTime Card_enddate
		{
			get
			{
				return _card_enddate;
			}
			set
			{
				_card_enddate = value;
			}
		}

		public int Hoilyday
		{
			get
			{
				return _hoilyday;
			}
			set
			{
				_hoilyday = value;
			}
		}

		/// <summary>
		/// First of thirty int properties with identical get and set logic. Each property maps to
		/// the column whose number it carries.
		/// </summary>
		public int D1
		{
			get
			{
				return _d1;
			}
			set
			{
				_d1 = value;
			}
		}

		public int D2
		{
			get
			{
				return _d2;
			}
			set
			{
				_d2 = value;
			}
		}

		public int D3
		{
			get
			{
				return _d3;
			}
			set
			{
				_d3 = value;
			}
		}

		public int D4
		{
			get
			{
				return _d4;
			}
			set
			{
				_d4 = value;
			}
		}

		public int D5
		{
			get
			{
				return _d5;
			}
			set
			{
				_d5 = value;
			}
		}

		public int D6
		{
			get
			{
				return _d6;
			}
			set
			{
				_d6 = value;
			}
		}

		public int D7
		{
			get
			{
				return _d7;
			}
			set
			{
				_d7 = value;
			}
		}

		public int D8
		{
			get
			{
				return _d8;
			}
			set
			{
				_d8 = value;
			}
		}

		public int D9
		{
			get
			{
				return _d9;
			}
			set
			{
				_d9 = value;
			}
		}

		public int D10
		{
			get
			{
				return _d10;
			}
			set
			{
				_d10 = value;
			}
		}

		public int D11
		{
			get
			{
				return _d11;
			}
			set
			{
				_d11 = value;
			}
		}

		public int D12
		{
			get
			{
				return _d12;
			}
			set
			{
				_d12 = value;
			}
		}

		public int D13
		{
			get
			{
				return _d13;
			}
			set
			{
				_d13 = value;
			}
		}

		public int D14
		{
			get
			{
				return _d14;
			}
			set
			{
				_d14 = value;
			}
		}

		public int D15
		{
			get
			{
				return _d15;
			}
			set
			{
				_d15 = value;
			}
		}

		public int D16
		{
			get
			{
				return _d16;
			}
			set
			{
				_d16 = value;
			}
		}

		public int D17
		{
			get
			{
				return _d17;
			}
			set
			{
				_d17 = value;
			}
		}

		public int D18
		{
			get
			{
				return _d18;
			}
			set
			{
				_d18 = value;
			}
		}

		public int D19
		{
			get
			{
				return _d19;
			}
			set
			{
				_d19 = value;
			}
		}

		public int D20
		{
			get
			{
				return _d20;
			}
			set
			{
				_d20 = value;
			}
		}

		public int D21
		{
			get
			{
				return _d21;
			}
			set
			{
				_d21 = value;
			}
		}

		public int D22
		{
			get
			{
				return _d22;
			}
			set
			{
				_d22 = value;
			}
		}

		public int D23
		{
			get
			{
				return _d23;
			}
			set
			{
				_d23 = value;
			}
		}

		public int D24
		{
			get
			{
				return _d24;
			}
			set
			{
				_d24 = value;
			}
		}

		public int D25
		{
			get
			{
				return _d25;
			}
			set
			{
				_d25 = value;
			}
		}

		public int D26
		{
			get
			{
				return _d26;
			}
			set
			{
				_d26 = value;
			}
		}

		public int D27
		{
			get
			{
				return _d27;
			}
			set
			{
				_d27 = value;
			}
		}

		public int D28
		{
			get
			{
				return _d28;
			}
			set
			{
				_d28 = value;
			}
		}

		public int D29
		{
			get
			{
				return _d29;
			}
			set
			{
				_d29 = value;
			}
		}

		public int D30
		{
			get
			{
				return _d30;
			}
			set
			{
				_d30 = value;
			}
		}

		/// <summary>
		/// Sent with size 1 in both insert and update.
		/// </summary>
		public string Ischange
		{
			get
			{
				return _ischange;
			}
			set
			{
				_ischange = value;
			}
		}

		public string Newcard_no
		{
			get
			{
				return _newcard_no;
			}
			set
			{
				_newcard_no = value;
			}
		}

		/// <summary>
		/// Department text, written last in the insert and set lists.
		/// </summary>
		public string Dep_id
		{
			get
			{
				return _dep_id;
			}
			set
			{
				_dep_id = value;
			}
		}

		#endregion

		/// <summary>
		/// Adds one row built from all 47 fields: 14 named columns, D1 to D30, then three more.
		/// This method does not check for an existing row with the same key pair. Any duplicate is
		/// left to the database.
		/// </summary>
		public override int DoInsert()
		{
			// Each method makes its own accessor, so no connection is shared across calls on the
			// same object.
			DBAccessor obj = new DBAccessor(this.ConnStr);
			// The column list, the values list and the parms array must stay in the same order.
			// OLE DB binds text-command parameters by position, not by name, so a column added
			// here also needs its parameter at the same position below.
			SqlStr = " insert into AuthGroupDUCardData "
			       + " (DeployDevice_Id,Card_Id,Emp_Id,Emp_CName,Address,AddressExt,NODEID,ACT,Emp_Pin,MSG_ID,DualCard,Card_StartDate,Card_EndDate,HOILYDAY,D1,D2,D3,D4,D5,D6,D7,D8,D9,D10,D11,D12,D13,D14,D15,D16,D17,D18,D19,D20,D21,D22,D23,D24,D25,D26,D27,D28,D29,D30,ISCHANGE,NEWCARD_NO,Dep_ID) "
			       + " values(@DeployDevice_Id,@Card_Id,@Emp_Id,@Emp_CName,@Address,@AddressExt,@NODEID,@ACT,@Emp_Pin,@MSG_ID,@DualCard,@Card_StartDate,@Card_EndDate,@HOILYDAY,@D1,@D2,@D3,@D4,@D5,@D6,@D7,@D8,@D9,@D10,@D11,@D12,@D13,@D14,@D15,@D16,@D17,@D18,@D19,@D20,@D21,@D22,@D23,@D24,@D25,@D26,@D27,@D28,@D29,@D30,@ISCHANGE,@NEWCARD_NO,@Dep_ID) ";
			// DBDate carries only the date, so any time of day on the start and end dates is not
			// stored.
			System.Data.OleDb.OleDbParameter[] parms = {
				obj.MakeInParam("@deploydevice_id", System.Data.OleDb.OleDbType.VarChar, 20, _deploydevice_id),
				obj.MakeInParam("@card_id", System.Data.OleDb.OleDbType.VarChar, 30, _card_id),
				obj.MakeInParam("@emp_id", System.Data.OleDb.OleDbType.VarChar, 50, _emp_id),
				obj.MakeInParam("@emp_cname", System.Data.OleDb.OleDbType.VarChar, 255, _emp_cname),
				obj.MakeInParam("@address", System.Data.OleDb.OleDbType.VarChar, 30, _address),
				obj.MakeInParam("@addressext", System.Data.OleDb.OleDbType.VarChar, 30, _addressext),
				obj.MakeInParam("@nodeid", System.Data.OleDb.OleDbType.VarChar, 6, _nodeid),
				obj.MakeInParam("@act", System.Data.OleDb.OleDbType.Integer, 4, _act),
				obj.MakeInParam("@emp_pin", System.Data.OleDb.OleDbType.VarChar, 10, _emp_pin),
				obj.MakeInParam("@msg_id", System.Data.OleDb.OleDbType.VarChar, 50, _msg_id),
				obj.MakeInParam("@dualcard", System.Data.OleDb.OleDbType.VarChar, 10, _dualcard),
				obj.MakeInParam("@card_startdate", System.Data.OleDb.OleDbType.DBDate, 0, _card_startdate),
				obj.MakeInParam("@card_enddate", System.Data.OleDb.OleDbType.DBDate, 0, _card_enddate),
				obj.MakeInParam("@hoilyday", System.Data.OleDb.OleDbType.Integer, 4, _hoilyday),
				obj.MakeInParam("@d1", System.Data.OleDb.OleDbType.Integer, 4, _d1),
				obj.MakeInParam("@d2", System.Data.OleDb.OleDbType.Integer, 4, _d2),
				obj.MakeInParam("@d3", System.Data.OleDb.OleDbType.Integer, 4, _d3),
				obj.MakeInParam("@d4", System.Data.OleDb.OleDbType.Integer, 4, _d4),
				obj.MakeInParam("@d5", System.Data.OleDb.OleDbType.Integer, 4, _d5),
				obj.MakeInParam("@d6", System.Data.OleDb.OleDbType.Integer, 4, _d6),
				obj.MakeInParam("@d7", System.Data.OleDb.OleDbType.Integer, 4, _d7),
				obj.MakeInParam("@d8", System.Data.OleDb.OleDbType.Integer, 4, _d8),
				obj.MakeInParam("@d9", System.Data.OleDb.OleDbType.Integer, 4, _d9),
				obj.MakeInParam("@d10", System.Data.OleDb.OleDbType.Integer, 4, _d10),
				obj.MakeInParam("@d11", System.Data.OleDb.OleDbType.Integer, 4, _d11),
				obj.MakeInParam("@d12", System.Data.OleDb.OleDbType.Integer, 4, _d12),
				obj.MakeInParam("@d13", System.Data.OleDb.OleDbType.Integer, 4, _d13),
				obj.MakeInParam("@d14", System.Data.OleDb.OleDbType.Integer, 4, _d14),
				obj.MakeInParam("@d15", System.Data.OleDb.OleDbType.Integer, 4, _d15),
				obj.MakeInParam("@d16", System.Data.OleDb.OleDbType.Integer, 4, _d16),
				obj.MakeInParam("@d17", System.Data.OleDb.OleDbType.Integer, 4, _d17),
				obj.MakeInParam("@d18", System.Data.OleDb.OleDbType.Integer, 4, _d18),
				obj.MakeInParam("@d19", System.Data.OleDb.OleDbType.Integer, 4, _d19),
				obj.MakeInParam("@d20", System.Data.OleDb.OleDbType.Integer, 4, _d20),
				obj.MakeInParam("@d21", System.Data.OleDb.OleDbType.Integer, 4, _d21),
				obj.MakeInParam("@d22", System.Data.OleDb.OleDbType.Integer, 4, _d22),
				obj.MakeInParam("@d23", System.Data.OleDb.OleDbType.Integer, 4, _d23),
				obj.MakeInParam("@d24", System.Data.OleDb.OleDbType.Integer, 4, _d24),
				obj.MakeInParam("@d25", System.Data.OleDb.OleDbType.Integer, 4, _d25),
				obj.MakeInParam("@d26", System.Data.OleDb.OleDbType.Integer, 4, _d26),
				obj.MakeInParam("@d27", System.Data.OleDb.OleDbType.Integer, 4, _d27),
				obj.MakeInParam("@d28", System.Data.OleDb.OleDbType.Integer, 4, _d28),
				obj.MakeInParam("@d29", System.Data.OleDb.OleDbType.Integer, 4, _d29),
				obj.MakeInParam("@d30", System.Data.OleDb.OleDbType.Integer, 4, _d30),
				obj.MakeInParam("@ischange", System.Data.OleDb.OleDbType.VarChar, 1, _ischange),
				obj.MakeInParam("@newcard_no", System.Data.OleDb.OleDbType.VarChar, 30, _newcard_no),
				obj.MakeInParam("@dep_id", System.Data.OleDb.OleDbType.VarChar, 50, _dep_id)
			};
			// The result from ExecuteNonQuery is passed straight back to the caller. The accessor
			// is disposed only after the call returns.
			int result = obj.ExecuteNonQuery(SqlStr, System.Data.CommandType.Text, parms);
			// There is no try block here, so an exception from ExecuteNonQuery goes straight to
			// the caller and this Dispose call is skipped.
			obj.Dispose();
			// Returns the accessor's count unchanged. This class adds no error code of its own.
			return result;
		}

		/// <summary>
		/// Writes every non-key column of the row matching DeployDevice_Id and Card_Id.
		/// </summary>
		public override int DoUpdate()
		{
			// Same accessor pattern as DoInsert. Key fields must be set first, because they select
			// the row.
			DBAccessor obj = new DBAccessor(this.ConnStr);
			// The two key columns are not in the SET list, so an update can never move a row to
			// another device or card. Changing either key takes a delete followed by an insert.
			SqlStr = " update  AuthGroupDUCardData "
			       + " set  Emp_Id=@Emp_Id,Emp_CName=@Emp_CName,Address=@Address,AddressExt=@AddressExt,NODEID=@NODEID,ACT=@ACT,Emp_Pin=@Emp_Pin,MSG_ID=@MSG_ID,DualCard=@DualCard,Card_StartDate=@Card_StartDate,Card_EndDate=@Card_EndDate,HOILYDAY=@HOILYDAY,D1=@D1,D2=@D2,D3=@D3,D4=@D4,D5=@D5,D6=@D6,D7=@D7,D8=@D8,D9=@D9,D10=@D10,D11=@D11,D12=@D12,D13=@D13,D14=@D14,D15=@D15,D16=@D16,D17=@D17,D18=@D18,D19=@D19,D20=@D20,D21=@D21,D22=@D22,D23=@D23,D24=@D24,D25=@D25,D26=@D26,D27=@D27,D28=@D28,D29=@D29,D30=@D30,ISCHANGE=@ISCHANGE,NEWCARD_NO=@NEWCARD_NO,Dep_ID=@Dep_ID "
			       + " where 1=1  and DeployDevice_Id=@DeployDevice_Id and Card_Id=@Card_Id ";
			// Positional binding means the 45 SET values come first, in SET order, and then the
			// key pair. @DeployDevice_Id is the 46th placeholder in the text, so _deploydevice_id
			// must be the 46th element here.
			System.Data.OleDb.OleDbParameter[] parms = {
				obj.MakeInParam("@emp_id", System.Data.OleDb.OleDbType.VarChar, 50, _emp_id),
				obj.MakeInParam("@emp_cname", System.Data.OleDb.OleDbType.VarChar, 255, _emp_cname),
				obj.MakeInParam("@address", System.Data.OleDb.OleDbType.VarChar, 30, _address),
				obj.MakeInParam("@addressext", System.Data.OleDb.OleDbType.VarChar, 30, _addressext),
				obj.MakeInParam("@nodeid", System.Data.OleDb.OleDbType.VarChar, 6, _nodeid),
				obj.MakeInParam("@act", System.Data.OleDb.OleDbType.Integer, 4, _act),
				obj.MakeInParam("@emp_pin", System.Data.OleDb.OleDbType.VarChar, 10, _emp_pin),
				obj.MakeInParam("@msg_id", System.Data.OleDb.OleDbType.VarChar, 50, _msg_id),
				obj.MakeInParam("@dualcard", System.Data.OleDb.OleDbType.VarChar, 10, _dualcard),
				obj.MakeInParam("@card_startdate", System.Data.OleDb.OleDbType.DBDate, 0, _card_startdate),
				obj.MakeInParam("@card_enddate", System.Data.OleDb.OleDbType.DBDate, 0, _card_enddate),
				obj.MakeInParam("@hoilyday", System.Data.OleDb.OleDbType.Integer, 4, _hoilyday),
				obj.MakeInParam("@d1", System.Data.OleDb.OleDbType.Integer, 4, _d1),
				obj.MakeInParam("@d2", System.Data.OleDb.OleDbType.Integer, 4, _d2),
				obj.MakeInParam("@d3", System.Data.OleDb.OleDbType.Integer, 4, _d3),
				obj.MakeInParam("@d4", System.Data.OleDb.OleDbType.Integer, 4, _d4),
				obj.MakeInParam("@d5", System.Data.OleDb.OleDbType.Integer, 4, _d5),
				obj.MakeInParam("@d6", System.Data.OleDb.OleDbType.Integer, 4, _d6),
				obj.MakeInParam("@d7", System.Data.OleDb.OleDbType.Integer, 4, _d7),
				obj.MakeInParam("@d8", System.Data.OleDb.OleDbType.Integer, 4, _d8),
				obj.MakeInParam("@d9", System.Data.OleDb.OleDbType.Integer, 4, _d9),
				obj.MakeInParam("@d10", System.Data.OleDb.OleDbType.Integer, 4, _d10),
				obj.MakeInParam("@d11", System.Data.OleDb.OleDbType.Integer, 4, _d11),
				obj.MakeInParam("@d12", System.Data.OleDb.OleDbType.Integer, 4, _d12),
				obj.MakeInParam("@d13", System.Data.OleDb.OleDbType.Integer, 4, _d13),
				obj.MakeInParam("@d14", System.Data.OleDb.OleDbType.Integer, 4, _d14),
				obj.MakeInParam("@d15", System.Data.OleDb.OleDbType.Integer, 4, _d15),
				obj.MakeInParam("@d16", System.Data.OleDb.OleDbType.Integer, 4, _d16),
				obj.MakeInParam("@d17", System.Data.OleDb.OleDbType.Integer, 4, _d17),
				obj.MakeInParam("@d18", System.Data.OleDb.OleDbType.Integer, 4, _d18),
				obj.MakeInParam("@d19", System.Data.OleDb.OleDbType.Integer, 4, _d19),
				obj.MakeInParam("@d20", System.Data.OleDb.OleDbType.Integer, 4, _d20),
				obj.MakeInParam("@d21", System.Data.OleDb.OleDbType.Integer, 4, _d21),
				obj.MakeInParam("@d22", System.Data.OleDb.OleDbType.Integer, 4, _d22),
				obj.MakeInParam("@d23", System.Data.OleDb.OleDbType.Integer, 4, _d23),
				obj.MakeInParam("@d24", System.Data.OleDb.OleDbType.Integer, 4, _d24),
				obj.MakeInParam("@d25", System.Data.OleDb.OleDbType.Integer, 4, _d25),
				obj.MakeInParam("@d26", System.Data.OleDb.OleDbType.Integer, 4, _d26),
				obj.MakeInParam("@d27", System.Data.OleDb.OleDbType.Integer, 4, _d27),
				obj.MakeInParam("@d28", System.Data.OleDb.OleDbType.Integer, 4, _d28),
				obj.MakeInParam("@d29", System.Data.OleDb.OleDbType.Integer, 4, _d29),
				obj.MakeInParam("@d30", System.Data.OleDb.OleDbType.Integer, 4, _d30),
				obj.MakeInParam("@ischange", System.Data.OleDb.OleDbType.VarChar, 1, _ischange),
				obj.MakeInParam("@newcard_no", System.Data.OleDb.OleDbType.VarChar, 30, _newcard_no),
				obj.MakeInParam("@dep_id", System.Data.OleDb.OleDbType.VarChar, 50, _dep_id),
				obj.MakeInParam("@deploydevice_id", System.Data.OleDb.OleDbType.VarChar, 20, _deploydevice_id),
				obj.MakeInParam("@card_id", System.Data.OleDb.OleDbType.VarChar, 30, _card_id)
			};
			// When no row has this key pair the UPDATE changes nothing, and the value returned is
			// whatever the accessor reports for that case.
			int result = obj.ExecuteNonQuery(SqlStr, System.Data.CommandType.Text, parms);
			// As in DoInsert, Dispose runs only when ExecuteNonQuery returns normally.
			obj.Dispose();
			return result;
		}

		/// <summary>
		/// Removes rows by the key pair alone. Only the two key fields appear in the statement
		/// text.
		/// </summary>
		public override int DoDelete()
		{
			DBAccessor obj = new DBAccessor(this.ConnStr);
			// Deletes every row with this device and card pair. No other column narrows the match.
			SqlStr = " delete from  AuthGroupDUCardData "
			       + " where 1=1  and DeployDevice_Id=@DeployDevice_Id and Card_Id=@Card_Id";
			// The two key values lead the array in the order their placeholders appear in the
			// WHERE clause.
			System.Data.OleDb.OleDbParameter[] parms = {
				obj.MakeInParam("@deploydevice_id", System.Data.OleDb.OleDbType.VarChar, 20, _deploydevice_id),
				obj.MakeInParam("@card_id", System.Data.OleDb.OleDbType.VarChar, 30, _card_id),
				obj.MakeInParam("@address", System.Data.OleDb.OleDbType.VarChar, 30, _address),
				obj.MakeInParam("@d1", System.Data.OleDb.OleDbType.Integer, 4, _d1),
				obj.MakeInParam("@d2", System.Data.OleDb.OleDbType.Integer, 4, _d2),
				obj.MakeInParam("@d3", System.Data.OleDb.OleDbType.Integer, 4, _d3)
			};
			// The count comes straight from the accessor. A key pair with no matching row deletes
			// nothing.
			int result = obj.ExecuteNonQuery(SqlStr, System.Data.CommandType.Text, parms);
			obj.Dispose();
			return result;
		}

		/// <summary>
		/// Returns all rows matching the base class filter, with the columns in the same order as
		/// the insert list.
		/// </summary>
		public override System.Data.DataSet DoSelect()
		{
			// Returns a DataSet instead of a count. The accessor's return value is not kept.
			DBAccessor obj = new DBAccessor(this.ConnStr);
			// Column order matches the insert list, so in the result column 0 is DeployDevice_Id
			// and column 46 is Dep_ID.
			SqlStr = " select DeployDevice_Id,Card_Id,Emp_Id,Emp_CName,Address,AddressExt,NODEID,ACT,Emp_Pin,MSG_ID,DualCard,Card_StartDate,Card_EndDate,HOILYDAY,D1,D2,D3,D4,D5,D6,D7,D8,D9,D10,D11,D12,D13,D14,D15,D16,D17,D18,D19,D20,D21,D22,D23,D24,D25,D26,D27,D28,D29,D30,ISCHANGE,NEWCARD_NO,Dep_ID from AuthGroupDUCardData ";
			// BindWhere and BindOrder come from the base class and are appended as text. The query
			// runs with no parameters, so any filter they add must be literal SQL rather than
			// placeholders.
			SqlStr += BindWhere() + BindOrder();
			// The DataSet is created here and filled through the ref argument, so the caller
			// always gets a non-null object back from a normal return.
			System.Data.DataSet ds = new System.Data.DataSet();
			// No parameters are passed, which is why the appended filter text cannot use
			// placeholders.
			obj.ExecuteQuery(SqlStr, System.Data.CommandType.Text, null, ref ds);
			obj.Dispose();
			// The caller cannot tell an empty match from an empty table except by inspecting the
			// rows.
			return ds;
		}

		/// <summary>
		/// Same query as the DataSet-returning overload, but it fills the caller's DataSet and
		/// returns the accessor's result instead.
		/// </summary>
		public override int DoSelect(ref System.Data.DataSet ds)
		{
			// Uses the same statement as the other overload and the same base-class filter and
			// sort.
			DBAccessor obj = new DBAccessor(this.ConnStr);
			SqlStr = " select DeployDevice_Id,Card_Id,Emp_Id,Emp_CName,Address,AddressExt,NODEID,ACT,Emp_Pin,MSG_ID,DualCard,Card_StartDate,Card_EndDate,HOILYDAY,D1,D2,D3,D4,D5,D6,D7,D8,D9,D10,D11,D12,D13,D14,D15,D16,D17,D18,D19,D20,D21,D22,D23,D24,D25,D26,D27,D28,D29,D30,ISCHANGE,NEWCARD_NO,Dep_ID from AuthGroupDUCardData ";
			SqlStr += BindWhere() + BindOrder();
			// ds is passed on by ref, so afterwards the caller's variable holds whatever
			// ExecuteQuery leaves in it.
			int result = obj.ExecuteQuery(SqlStr, System.Data.CommandType.Text, null, ref ds);
			obj.Dispose();
			// Unlike the other overload, this one reports the accessor's result to the caller.
			return result;
		}

		/// <summary>
		/// Loads one row by device and card into this object's fields and returns the accessor's
		/// result.
		/// </summary>
		public override int DoSelectOne()
		{
			// The key fields must already hold the wanted pair, because the query reads them
			// before any field is overwritten.
			DBAccessor obj = new DBAccessor(this.ConnStr);
			// The select list matches the one in DoSelect, so both produce the same column layout.
			SqlStr = " select DeployDevice_Id,Card_Id,Emp_Id,Emp_CName,Address,AddressExt,NODEID,ACT,Emp_Pin,MSG_ID,DualCard,Card_StartDate,Card_EndDate,HOILYDAY,D1,D2,D3,D4,D5,D6,D7,D8,D9,D10,D11,D12,D13,D14,D15,D16,D17,D18,D19,D20,D21,D22,D23,D24,D25,D26,D27,D28,D29,D30,ISCHANGE,NEWCARD_NO,Dep_ID from AuthGroupDUCardData "
			       + " where 1=1  and DeployDevice_Id=@DeployDevice_Id and Card_Id=@Card_Id ";
			// The key values open the array in WHERE-clause order, device first and then card.
			System.Data.OleDb.OleDbParameter[] parms = {
				obj.MakeInParam("@deploydevice_id", System.Data.OleDb.OleDbType.VarChar, 20, _deploydevice_id),
				obj.MakeInParam("@card_id", System.Data.OleDb.OleDbType.VarChar, 30, _card_id),
				obj.MakeInParam("@address", System.Data.OleDb.OleDbType.VarChar, 30, _address),
				obj.MakeInParam("@d1", System.Data.OleDb.OleDbType.Integer, 4, _d1),
				obj.MakeInParam("@d2", System.Data.OleDb.OleDbType.Integer, 4, _d2),
				obj.MakeInParam("@d3", System.Data.OleDb.OleDbType.Integer, 4, _d3)
			};
			// A fresh DataSet keeps rows from earlier calls out of this lookup.
			System.Data.DataSet ds = new System.Data.DataSet();
			// This result decides whether any field is copied below.
			int result = obj.ExecuteQuery(SqlStr, System.Data.CommandType.Text, parms, ref ds);
			obj.Dispose();
			// The fields are overwritten only when the result is positive. Otherwise every field
			// keeps the value it had before the call. Only the first row of the first table is
			// read.
			if (result > 0)
			{
				// DataRow lookup by column name ignores case when there is no exact match, so
				// these lower-case names find the mixed-case columns in the select list.
				_deploydevice_id = ds.Tables[0].Rows[0]["deploydevice_id"].ToString();
				// Reading the card back replaces the key with the stored value. That value equals
				// the one sent unless the database compares the keys loosely.
				_card_id = ds.Tables[0].Rows[0]["card_id"].ToString();
				_emp_id = ds.Tables[0].Rows[0]["emp_id"].ToString();
				_emp_cname = ds.Tables[0].Rows[0]["emp_cname"].ToString();
				_address = ds.Tables[0].Rows[0]["address"].ToString();
				_addressext = ds.Tables[0].Rows[0]["addressext"].ToString();
				// Text columns go through ToString, so a NULL becomes an empty string, the same
				// value a new object starts with.
				_nodeid = ds.Tables[0].Rows[0]["nodeid"].ToString();
				// Each integer goes through its string form. A NULL column becomes "" and makes
				// Convert.ToInt32 throw a FormatException, which stops the load partway and leaves
				// the earlier fields already overwritten.
				_act = System.Convert.ToInt32(ds.Tables[0].Rows[0]["act"].ToString());
				// Read as text, so the stored form is kept without parsing.
				_emp_pin = ds.Tables[0].Rows[0]["emp_pin"].ToString();
				_msg_id = ds.Tables[0].Rows[0]["msg_id"].ToString();
				_dualcard = ds.Tables[0].Rows[0]["dualcard"].ToString();
				// The dates round-trip through a string and are parsed with the current culture. A
				// NULL date becomes "" and throws a FormatException, the same way a NULL integer
				// does.
				_card_startdate = System.Convert.ToDateTime(ds.Tables[0].Rows[0]["card_startdate"].ToString());
				// Parsed like the start date. A NULL here fails only after the start date has
				// already been replaced.
				_card_enddate = System.Convert.ToDateTime(ds.Tables[0].Rows[0]["card_enddate"].ToString());
				// Parsed after both dates, so a bad date stops the load before this field changes.
				_hoilyday = System.Convert.ToInt32(ds.Tables[0].Rows[0]["hoilyday"].ToString());
				// D1 to D30 follow in column order. Each one replaces its field only if every
				// earlier line succeeded.
				_d1 = System.Convert.ToInt32(ds.Tables[0].Rows[0]["d1"].ToString());
				_d2 = System.Convert.ToInt32(ds.Tables[0].Rows[0]["d2"].ToString());
				_d3 = System.Convert.ToInt32(ds.Tables[0].Rows[0]["d3"].ToString());
				_d4 = System.Convert.ToInt32(ds.Tables[0].Rows[0]["d4"].ToString());
				_d5 = System.Convert.ToInt32(ds.Tables[0].Rows[0]["d5"].ToString());
				_d6 = System.Convert.ToInt32(ds.Tables[0].Rows[0]["d6"].ToString());
				_d7 = System.Convert.ToInt32(ds.Tables[0].Rows[0]["d7"].ToString());
				_d8 = System.Convert.ToInt32(ds.Tables[0].Rows[0]["d8"].ToString());
				_d9 = System.Convert.ToInt32(ds.Tables[0].Rows[0]["d9"].ToString());
				_d10 = System.Convert.ToInt32(ds.Tables[0].Rows[0]["d10"].ToString());
				_d11 = System.Convert.ToInt32(ds.Tables[0].Rows[0]["d11"].ToString());
				_d12 = System.Convert.ToInt32(ds.Tables[0].Rows[0]["d12"].ToString());
				_d13 = System.Convert.ToInt32(ds.Tables[0].Rows[0]["d13"].ToString());
				_d14 = System.Convert.ToInt32(ds.Tables[0].Rows[0]["d14"].ToString());
				_d15 = System.Convert.ToInt32(ds.Tables[0].Rows[0]["d15"].ToString());
				_d16 = System.Convert.ToInt32(ds.Tables[0].Rows[0]["d16"].ToString());
				_d17 = System.Convert.ToInt32(ds.Tables[0].Rows[0]["d17"].ToString());
				_d18 = System.Convert.ToInt32(ds.Tables[0].Rows[0]["d18"].ToString());
				_d19 = System.Convert.ToInt32(ds.Tables[0].Rows[0]["d19"].ToString());
				_d20 = System.Convert.ToInt32(ds.Tables[0].Rows[0]["d20"].ToString());
				_d21 = System.Convert.ToInt32(ds.Tables[0].Rows[0]["d21"].ToString());
				_d22 = System.Convert.ToInt32(ds.Tables[0].Rows[0]["d22"].ToString());
				_d23 = System.Convert.ToInt32(ds.Tables[0].Rows[0]["d23"].ToString());
				_d24 = System.Convert.ToInt32(ds.Tables[0].Rows[0]["d24"].ToString());
				_d25 = System.Convert.ToInt32(ds.Tables[0].Rows[0]["d25"].ToString());
				_d26 = System.Convert.ToInt32(ds.Tables[0].Rows[0]["d26"].ToString());
				_d27 = System.Convert.ToInt32(ds.Tables[0].Rows[0]["d27"].ToString());
				_d28 = System.Convert.ToInt32(ds.Tables[0].Rows[0]["d28"].ToString());
				_d29 = System.Convert.ToInt32(ds.Tables[0].Rows[0]["d29"].ToString());
				_d30 = System.Convert.ToInt32(ds.Tables[0].Rows[0]["d30"].ToString());
				// Back to plain text reads, which cannot fail on NULL.
				_ischange = ds.Tables[0].Rows[0]["ischange"].ToString();
				_newcard_no = ds.Tables[0].Rows[0]["newcard_no"].ToString();
				// Last field read. Reaching this line means every conversion above succeeded.
				_dep_id = ds.Tables[0].Rows[0]["dep_id"].ToString();

			}
			// A caller can tell a loaded row from a miss only by this value being positive, since
			// the fields may look the same in both cases.
			return result;
		}
	}
}
