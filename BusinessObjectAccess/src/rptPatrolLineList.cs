/*
 * Builds a report query over PatrolSetup, PatrolRoute and PatrolSchedul and returns SchedulWeek,
 * RouteName, PatrolName, PatrolPeople, StartPatrolTime and EndPatrolTime in one DataSet.
 */
using System.Data;
using System.Data.OleDb;
using CommLibrary;
using PersistentAccess;

namespace BusinessObjectAccess
{
	public class rptPatrolLineList : BusinessObjectAccess
	{
		#region 自定义属性
		private string _PatrolWeek;

		public string PatrolWeek
		{  
			set{ _PatrolWeek = value;}
			get{return _PatrolWeek;}
		}
		private string _PatrolRoute_Id;
		public string PatrolRoute_Id
		{  
			set{ _PatrolRoute_Id = value;}
			get{return _PatrolRoute_Id;}
		}
		private string _StartPatrolTime;
		public string StartPatrolTime
		{  
			set{ _StartPatrolTime = value;}
			get{return _StartPatrolTime;}
		}
		private string _EndPatrolTime;
		public string EndPatrolTime
		{  
			set{ _EndPatrolTime = value;}
			get{return _EndPatrolTime;}
		}

		#endregion
		#region 自定义方法
		public override DataSet DoSelect()
		{
			DBAccessor dbAccesser = new DBAccessor(this.ConnStr);
			// The FROM list joins the three tables with no condition of its own, so the join
			// conditions and any filter must come from BindWhere. The four properties above are
			// not read here.
			this.SqlStr  = "select c.SchedulWeek, b.RouteName, a.PatrolName, c.PatrolPeople," +
				"c.StartPatrolTime, c.EndPatrolTime  from PatrolSetup a, " +
				" PatrolRoute b, " +
				" PatrolSchedul c ";
			this.SqlStr += this.BindWhere()+ this.BindOrder();
			DataSet ds = new DataSet();
			dbAccesser.ExecuteQuery(this.SqlStr,CommandType.Text,null,ref ds);
			//OK! Now disconnected from datasource, do local data processing
			dbAccesser.Dispose(); //All is done.. release the connection to datasource
			return(ds);
		}//end method
		#endregion
	}
}
