using System.Data;
using Npgsql;

namespace sysBaseDAL.common
{
    // The system's data layer: runs the caller's SQL unchanged on PostgreSQL, which stands in for
    // SQL Server.
    public class sqlHelper
    {
        private string connectionString;

        public sqlHelper(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public DataTable getTableData(string sql)
        {
            DataTable dt = new DataTable();
            using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(sql, connectionString))
            {
                adapter.Fill(dt);
            }
            return dt;
        }
    }
}
