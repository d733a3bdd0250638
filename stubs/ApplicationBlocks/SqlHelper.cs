// Stand-in for Microsoft.ApplicationBlocks.Data.SqlHelper (the Data Access Application Block),
// which is not served here: only the ExecuteReader form that frm_Graph calls, over System.Data.SqlClient.
using System.Data;
using System.Data.SqlClient;

namespace Microsoft.ApplicationBlocks.Data
{
    public sealed class SqlHelper
    {
        private SqlHelper() { }

        /// <summary>
        /// Opens a connection, runs the command with its parameters and returns the reader; closing
        /// the reader closes the connection.
        /// </summary>
        public static SqlDataReader ExecuteReader(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            SqlConnection connection = new SqlConnection(connectionString);
            try
            {
                connection.Open();
                SqlCommand command = new SqlCommand(commandText, connection);
                command.CommandType = commandType;
                if (commandParameters != null)
                    foreach (SqlParameter p in commandParameters)
                        if (p != null) command.Parameters.Add(p);
                SqlDataReader reader = command.ExecuteReader(CommandBehavior.CloseConnection);
                command.Parameters.Clear();
                return reader;
            }
            catch
            {
                connection.Close();
                throw;
            }
        }
    }
}
