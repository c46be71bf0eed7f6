using System;
using CO_DB;

namespace RalsaVan
{
	/// <summary>The program's common values: the names of its parts, the server's clock, the clinic's day.</summary>
	public static partial class Common
	{
		public const int APP_RECALL = 0;

		/// <summary>The clinic's working day, by which "now" is set on a recall.</summary>
		public static readonly TimeSpan START_OF_DAY = new TimeSpan(8, 0, 0);
		public static readonly TimeSpan END_OF_DAY = new TimeSpan(20, 0, 0);

		/// <summary>The caption of a part of the program, for its dialogs and messages.</summary>
		public static string AppName(int App)
		{
			return App == APP_RECALL ? "Recall" : "Clinic Office";
		}

		/// <summary>The database server's time.</summary>
		public static DateTime ServerTime
		{
			get { return Convert.ToDateTime(SQL.Scalar("SELECT localtimestamp")); }
		}
	}

	/// <summary>Runs a statement on the program's database.</summary>
	public static partial class DBAPI
	{
		public static int ExecuteNonQuery(string Sql)
		{
			return SQL.Execute(Sql);
		}
	}
}
