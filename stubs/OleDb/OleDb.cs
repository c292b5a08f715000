// Stand-in for the Excel OLE DB providers (Microsoft.Jet.OLEDB.4.0, Microsoft.ACE.OLEDB.12.0), which Mono lacks:
// compiled into CAP.dll, it takes the place of System.Data.OleDb for the pages. "Select * From [Sheet$]" fills a
// DataTable from that sheet of the workbook named by "data source", read with ExcelDataReader; with HDR=YES the
// first row names the columns; every value is text (IMEX=1).
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using ExcelDataReader;

namespace System.Data.OleDb
{
    public class OleDbConnection : IDisposable
    {
        public OleDbConnection(string connectionString)
        {
            DataSource = Regex.Match(connectionString, @"data source=([^;]*)", RegexOptions.IgnoreCase).Groups[1].Value.Trim();
            HasHeaders = Regex.IsMatch(connectionString, @"HDR=YES", RegexOptions.IgnoreCase);
        }

        public string DataSource { get; private set; }

        internal bool HasHeaders { get; private set; }

        public void Open()
        {
            if (!File.Exists(DataSource))
                throw new FileNotFoundException("The workbook '" + DataSource + "' could not be found.");
        }

        public void Close() { }

        public void Dispose() { }
    }

    public class OleDbCommand
    {
        public OleDbConnection Connection { get; set; }

        public string CommandText { get; set; }
    }

    public class OleDbDataAdapter
    {
        readonly OleDbCommand command;

        public OleDbDataAdapter(OleDbCommand command)
        {
            this.command = command;
        }

        public int Fill(DataTable table)
        {
            string sheet = Regex.Match(command.CommandText, @"\[(.*)\$\]").Groups[1].Value;
            using (FileStream stream = File.OpenRead(command.Connection.DataSource))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                while (reader.Name != sheet)
                    if (!reader.NextResult())
                        throw new InvalidOperationException("'" + sheet + "$' is not a valid name: the workbook has no sheet " + sheet + ".");
                bool headers = command.Connection.HasHeaders;
                while (reader.Read())
                {
                    while (table.Columns.Count < reader.FieldCount)
                    {
                        string name = headers ? Convert.ToString(reader.GetValue(table.Columns.Count)) : "";
                        table.Columns.Add(name == "" || table.Columns.Contains(name) ? "F" + (table.Columns.Count + 1) : name, typeof(string));
                    }
                    if (headers)
                    {
                        headers = false;
                        continue;
                    }
                    DataRow row = table.NewRow();
                    for (int i = 0; i < reader.FieldCount; i++)
                        row[i] = reader.IsDBNull(i) ? (object)DBNull.Value : Convert.ToString(reader.GetValue(i), Globalization.CultureInfo.InvariantCulture);
                    table.Rows.Add(row);
                }
            }
            return table.Rows.Count;
        }
    }
}
