/*
 * Drives ProcessManagerHost through a WCF client and checks the rows it leaves in the Orders table
 * and the lines it writes to Trace. Every test goes through CallHost, so each one starts with
 * Orders.db deleted and a new host at the configured ServiceAddress.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.ServiceModel;
using Mono.Data.Sqlite;
using Xunit;

namespace DraraRix.WF.Services.Tests
{
    public class ProcessManagerHostTests
    {
        // Starts the host as Main does on an empty database, calls it through WCF and returns the trace.
        private static string CallHost(Action<IProcessManagerServices> calls)
        {
            // File.Delete does not throw for a missing file, so a first run works too.
            File.Delete("Orders.db");
            TextWriterTraceListener listener = new TextWriterTraceListener(new StringWriter());
            // The listener is added before the host is built, so lines written while the workflow
            // starts are caught as well.
            Trace.Listeners.Add(listener);
            using (new ProcessManagerHost())
                calls(new ChannelFactory<IProcessManagerServices>(new BasicHttpBinding(), ConfigurationManager.AppSettings["ServiceAddress"]).CreateChannel());
            Trace.Listeners.Remove(listener);
            return listener.Writer.ToString();
        }

        private static List<string> StoredOrders()
        {
            List<string> orders = new List<string>();
            using (SqliteConnection connection = new SqliteConnection(ConfigurationManager.ConnectionStrings["Orders"].ConnectionString))
            {
                connection.Open();
                // SQLite shows a REAL with a decimal point, so PreOrderId 1 with cost 5 reads
                // "1:5.0". Ordering by rowid keeps the insert order.
                SqliteDataReader reader = new SqliteCommand("SELECT PreOrderId || ':' || ShippingCost FROM Orders ORDER BY rowid", connection).ExecuteReader();
                while (reader.Read())
                    orders.Add(reader.GetString(0));
            }
            return orders;
        }

        [Fact]
        public void StartSavesThePositiveAmountsBeforeTheFirstBlankRowWithTheirShippingCosts()
        {
            string trace = CallHost(client => Assert.Equal("", client.Start(false)));

            // 2 (zero) and 4 (negative) are dropped, 7 follows the blank row; 3, 5 and 6 are oversize, and member 101
            // has ordered over 1000 when 6 comes.
            Assert.Equal(new[] { "1:5.0", "3:18.0", "5:16.0", "6:0.0" }, StoredOrders());
            Assert.Contains("Processing order with id 6", trace);
            Assert.Contains("Free shipping: member has ordered over 1000.", trace);
            Assert.DoesNotContain("Archiving file.", trace);
        }

        [Fact]
        public void StartWithArchiveRunsTheArchiveBranchFirst()
        {
            string trace = CallHost(client => client.Start(true));

            Assert.Matches(@"Zipping file\.\s+Archiving file\.\s+Cleaning up archive process\.", trace);
        }

        [Fact]
        public void EachStartProcessesTheRowsOfTheFileOnce()
        {
            CallHost(client =>
            {
                client.Start(false);
                client.Start(false);
            });

            // Each Start stores the four orders that the first test lists, so two runs leave 8
            // rows.
            Assert.Equal(8, StoredOrders().Count);
        }

        [Fact]
        public void SwitchOffAndIsSwitchedOnAreRefusedWhileTheHostKeepsServing()
        {
            CallHost(client =>
            {
                // The workflow is waiting only for Start, so these calls fail in the service,
                // arrive as FaultException and leave that wait in place for the Start below.
                Assert.Throws<FaultException>(() => client.IsSwitchedOn());
                Assert.Throws<FaultException>(() => client.SwitchOff());
                Assert.Equal("", client.Start(false));
            });
        }
    }
}
