// Stand-in for the Visual FoxPro OLE DB provider (VFPOLEDB.1), which is Windows-only and can't be had here.
// Each free table is kept as <table>.xml (a DataTable with its schema) in the connection's Data Source folder;
// it runs the two statements the program sends: "insert into T ( columns ) values ( ?, ... )" and "select * from T".
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    public class OleDbConnection : ComponentModel.Component
    {
        private string folder;

        public OleDbConnection(string connectionString)
        {
            folder = connectionString.Split(';').Select(p => p.Split('=')).First(p => p[0].Trim() == "Data Source")[1];
        }

        public ConnectionState State { get; private set; }

        /// <summary>
        /// Only records the state here; the real OleDbConnection.Open connects through the provider
        /// and throws when it cannot.
        /// </summary>
        public void Open()
        {
            State = ConnectionState.Open;
        }

        public void Close()
        {
            State = ConnectionState.Closed;
        }

        internal string TableFile(string table)
        {
            return Path.Combine(folder, table + ".xml");
        }
    }

    public class OleDbParameterCollection : List<object>
    {
        public void AddWithValue(string name, object value)
        {
            Add(value);
        }
    }

    public class OleDbCommand : ComponentModel.Component
    {
        private string text;
        private OleDbConnection connection;

        public OleDbCommand(string text, OleDbConnection connection)
        {
            this.text = text;
            this.connection = connection;
        }

        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

        internal DataTable Table(string pattern, out string file)
        {
            Match match = Regex.Match(text, pattern, RegexOptions.IgnoreCase);
            file = connection.TableFile(match.Groups[1].Value);
            DataTable table = new DataTable();
            table.ReadXml(file);
            return table;
        }

        public int ExecuteNonQuery()
        {
            string file;
            DataTable table = Table(@"^\s*insert\s+into\s+(\w+)", out file);
            string[] columns = Regex.Match(text, @"\(([^)]*)\)").Groups[1].Value.Split(',');
            DataRow row = table.NewRow();
            for (int i = 0; i < columns.Length; i++)
            {
                row[columns[i].Trim()] = Parameters[i];
            }
            table.Rows.Add(row);
            table.WriteXml(file, XmlWriteMode.WriteSchema);
            return 1;
        }

        internal DataTable Select()
        {
            string file;
            return Table(@"^\s*select\s+\*\s+from\s+(\w+)\s*$", out file);
        }
    }

    public class OleDbDataAdapter : ComponentModel.Component
    {
        private OleDbCommand command;

        public OleDbDataAdapter(OleDbCommand command)
        {
            this.command = command;
        }

        /// <summary>
        /// Returns the table's whole row count, including rows it already held; the real
        /// DbDataAdapter.Fill returns only the number of rows added or refreshed.
        /// </summary>
        public int Fill(DataTable dataTable)
        {
            dataTable.Merge(command.Select());
            return dataTable.Rows.Count;
        }
    }
}
