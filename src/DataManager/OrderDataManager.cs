using System;
using System.Configuration;
using Mono.Data.Sqlite;

namespace DraraRix.WF.DataManager
{
    /// <summary>
    /// Stores orders in the SQLite database of the Orders connection string.
    /// </summary>
    public class OrderDataManager
    {
        private readonly string connectionString = ConfigurationManager.ConnectionStrings["Orders"].ConnectionString;

        public void SaveOrderDetails(OrderDetail order)
        {
            Execute("INSERT INTO Orders (PreOrderId, MemberId, Amount, Weight, Oversize, ShippingCost) VALUES (@0, @1, @2, @3, @4, @5)",
                order.PreOrderId, order.MemberId, order.Amount, order.Weight, order.Oversize, order.ShippingCost);
        }

        public double GetTotalAmountOrdered(int memberId)
        {
            return Convert.ToDouble(Execute("SELECT COALESCE(SUM(Amount), 0) FROM Orders WHERE MemberId = @0", memberId));
        }

        /// <summary>
        /// Runs the SQL with the values as its parameters @0, @1, ... after creating the Orders table when it is missing,
        /// and returns the first value selected.
        /// </summary>
        private object Execute(string sql, params object[] values)
        {
            using (SqliteConnection connection = new SqliteConnection(connectionString))
            using (SqliteCommand command = new SqliteCommand("CREATE TABLE IF NOT EXISTS Orders (PreOrderId INTEGER, MemberId INTEGER, Amount REAL, Weight REAL, Oversize INTEGER, ShippingCost REAL); " + sql, connection))
            {
                for (int index = 0; index < values.Length; index++)
                    command.Parameters.AddWithValue("@" + index, values[index]);
                connection.Open();
                return command.ExecuteScalar();
            }
        }
    }
}
