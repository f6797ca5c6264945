namespace BusinessObjectAccess
{
	/// <summary>
	/// 資料庫連線字串
	/// </summary>
	public static class clDBConn
	{
		/// <summary>
		/// 資料庫連線字串
		/// </summary>
		public static string sDBConnectString = "";

		/// <summary>
		/// 資料庫類名稱
		/// </summary>
		public static string sDataBaseType = "";		
	}
}
