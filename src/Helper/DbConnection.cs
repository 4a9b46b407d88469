using System.Configuration;
using MySql.Data.MySqlClient;

namespace id.go.torlator.fenlerio.adminduk.Helper
{
    /// <summary>
    /// Base of every controller: opens connections with the "adminduk" connection string of App.config.
    /// </summary>
    public class DbConnection
    {
        public MySqlConnection GetDbConnection()
        {
            return new MySqlConnection(ConfigurationManager.ConnectionStrings["adminduk"].ConnectionString);
        }
    }
}
