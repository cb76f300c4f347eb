/*
 * Creates a SQLite database file and fills a book table with 10,000 rows inside one transaction.
 * It then adds one more row outside the transaction and prints the rows whose title is "title3".
 * Every query goes through the static SQLiteConnector.Instance, which the code opens with Connect
 * first and closes with Disconnect at the end.
 */
using System;
using System.Data.SQLiteManager;

namespace TestSQLiteManager
{
    class Program
    {
        static void Main(string[] args)
        {
            SQLiteConnector.CreateDB("test.db");
            SQLiteConnector.Connect("test.db");
            SQLiteConnector.Instance.ExecuteNonQuery("create table book(id integer primary key not null, title text, author text)");

            // One transaction around all 10,000 inserts groups them into a single commit.
            SQLiteConnector.Instance.TransactionStart();
            for (int i = 0; i < 10000; ++i)
            {
                // Passing null for the integer primary key lets SQLite assign the id. Because i %
                // 100 repeats, rows 3, 103, 203 and so on all get "title3", so the later query
                // matches 100 rows.
                int id = SQLiteConnector.Instance.ExecuteInsert("insert into book values(null,?,?)", "title" + i % 100, "author" + i);
                Console.WriteLine(id);
            }
            SQLiteConnector.Instance.TransactionCommit();

            SQLiteConnector.Instance.ExecuteNonQuery("insert into book(title, author) values(?,?)", "ttttt", "bbbbb");

            Result rt = SQLiteConnector.Instance.ExecuteReader("select book.* from book where title = ?", "title3");

            Console.WriteLine("{0}\t{1}\t{2}", rt.ColumnName[0], rt.ColumnName[1], rt.ColumnName[2]);
            for (int i = 0; i < rt.Length; ++i)
            {
                Console.WriteLine("{0}\t{1}\t{2}", rt[i]["id"], rt[i]["title"], rt[i]["author"]);
            }

            SQLiteConnector.Disconnect();
            Console.ReadLine();
        }
    }
}
