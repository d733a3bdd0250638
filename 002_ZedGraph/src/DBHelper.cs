using System.Configuration;

namespace ZedGraph
{
	/// <summary>
	/// The application's database helper: the connection string comes from the program's
	/// configuration file (appSettings key "ConnectionString").
	/// </summary>
	public class DBHelper
	{
		public static string ConnectionString()
		{
			return ConfigurationManager.AppSettings["ConnectionString"];
		}
	}
}
