/*
 * Keeps one open SQLite connection behind the static Instance, which Connect replaces and every
 * query method then uses. Command binds each argument as an unnamed parameter in order, so the
 * SQL's placeholders are matched by position. ExecuteReader hands the reader to Result, which
 * copies every row into a DataTable.
 */
using System.Data.SQLite;
using System.IO;
using System.Linq;

namespace System.Data.SQLiteManager
{
    public class SQLiteConnector
    {
        public static SQLiteConnector Instance;
        private SQLiteConnection connection;

        public static void CreateDB(string file)
        {
            File.Create(file).Close();
        }

        public static void Connect(string file)
        {
            Instance = new SQLiteConnector();
            Instance.connection = new SQLiteConnection("Data Source=" + file);
            Instance.connection.Open();
        }

        public static void Disconnect()
        {
            Instance.connection.Close();
        }

        private SQLiteCommand Command(string sql, object[] args)
        {
            SQLiteCommand command = new SQLiteCommand(sql, connection);
            foreach (object arg in args)
            {
                command.Parameters.Add(new SQLiteParameter { Value = arg });
            }
            return command;
        }

        public int ExecuteNonQuery(string sql, params object[] args)
        {
            return Command(sql, args).ExecuteNonQuery();
        }

        public int ExecuteInsert(string sql, params object[] args)
        {
            ExecuteNonQuery(sql, args);
            // LastInsertRowId is a long, so ids above int.MaxValue are truncated by this cast.
            return (int)connection.LastInsertRowId;
        }

        public void TransactionStart()
        {
            // Runs as plain SQL, so the transaction stays open on the shared connection until
            // commit runs.
            ExecuteNonQuery("begin");
        }

        public void TransactionCommit()
        {
            ExecuteNonQuery("commit");
        }

        public Result ExecuteReader(string sql, params object[] args)
        {
            return new Result(Command(sql, args).ExecuteReader());
        }
    }

    public class Result
    {
        public string[] ColumnName;
        public int Length;
        private DataTable table = new DataTable();

        public Result(IDataReader reader)
        {
            // Load reads the reader to its end, so Length and ColumnName describe that snapshot.
            table.Load(reader);
            ColumnName = table.Columns.Cast<DataColumn>().Select(column => column.ColumnName).ToArray();
            Length = table.Rows.Count;
        }

        public DataRow this[int i]
        {
            // Valid indices run from 0 to Length - 1.
            get { return table.Rows[i]; }
        }
    }
}
