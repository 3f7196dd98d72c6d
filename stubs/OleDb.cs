/*
 * Stand-in for the System.Data.OleDb classes that src/ calls (Mono has no OLE DB or Jet). Each one
 * hands on to Mono.Data.Sqlite: the Jet file named by the connection string's Data Source is an
 * SQLite file, the password is not used, and '?' values are bound in order.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public class OleDbException : Exception
	{
		public OleDbException(string message) : base(message)
		{
		}
	}

	public class OleDbConnection
	{
		internal SqliteConnection con;

		public OleDbConnection(string connectionString)
		{
			string file = Regex.Match(connectionString, @"Data Source\s*=\s*([^;]*)").Groups[1].Value.Trim().Replace('\\', '/');
			con = new SqliteConnection("Data Source=" + file);
		}

		public void Open()
		{
			try
			{
				con.Open();
			}
			catch (SqliteException ex)
			{
				throw new OleDbException(ex.Message);
			}
		}

		public void Close()
		{
			con.Close();
		}

		public OleDbTransaction BeginTransaction()
		{
			return new OleDbTransaction(con.BeginTransaction());
		}
	}

	public class OleDbTransaction
	{
		internal SqliteTransaction tran;

		internal OleDbTransaction(SqliteTransaction tran)
		{
			this.tran = tran;
		}

		public void Commit()
		{
			tran.Commit();
		}

		public void Rollback()
		{
			tran.Rollback();
		}
	}

	public class OleDbParameterCollection
	{
		internal System.Collections.ArrayList values = new System.Collections.ArrayList();

		public void AddWithValue(string parameterName, object value)
		{
			// The parameter name is dropped and nothing is returned, whereas OleDb's AddWithValue
			// returns the new OleDbParameter. Values bind by position, as OleDb '?' markers do.
			values.Add(value);
		}

		public void Clear()
		{
			values.Clear();
		}
	}

	public class OleDbCommand : IDisposable
	{
		public string CommandText;
		public OleDbConnection Connection;
		public OleDbTransaction Transaction;
		public OleDbParameterCollection Parameters = new OleDbParameterCollection();

		public OleDbCommand()
		{
		}

		public OleDbCommand(string cmdText)
		{
			CommandText = cmdText;
		}

		public OleDbCommand(string cmdText, OleDbConnection connection)
		{
			CommandText = cmdText;
			Connection = connection;
		}

		internal SqliteCommand Make()
		{
			SqliteCommand cmd = new SqliteCommand(CommandText, Connection.con);
			// A command with no Transaction still runs here on a connection that has an open
			// transaction, where OleDb throws InvalidOperationException.
			if (Transaction != null)
				cmd.Transaction = Transaction.tran;
			foreach (object value in Parameters.values)
				cmd.Parameters.Add(new SqliteParameter { Value = value });
			return cmd;
		}

		public int ExecuteNonQuery()
		{
			try
			{
				return Make().ExecuteNonQuery();
			}
			catch (SqliteException ex)
			{
				throw new OleDbException(ex.Message);
			}
		}

		public object ExecuteScalar()
		{
			// Failures here and in ExecuteReader surface as SqliteException, not as the
			// OleDbException that OleDb throws.
			return Make().ExecuteScalar();
		}

		public OleDbDataReader ExecuteReader()
		{
			return new OleDbDataReader(Make().ExecuteReader());
		}

		public void Dispose()
		{
		}
	}

	public class OleDbDataReader
	{
		private SqliteDataReader reader;

		internal OleDbDataReader(SqliteDataReader reader)
		{
			this.reader = reader;
		}

		public bool Read()
		{
			return reader.Read();
		}

		public int GetInt32(int i)
		{
			return reader.GetInt32(i);
		}

		public string GetString(int i)
		{
			return reader.GetString(i);
		}

		public void Close()
		{
			reader.Close();
		}
	}

	public class OleDbDataAdapter
	{
		private OleDbCommand cmd;

		public OleDbDataAdapter(OleDbCommand selectCommand)
		{
			cmd = selectCommand;
		}

		public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
		{
			cmd = new OleDbCommand(selectCommandText, selectConnection);
		}

		public int Fill(DataSet dataSet)
		{
			return new SqliteDataAdapter(cmd.Make()).Fill(dataSet);
		}

		public int Fill(DataSet dataSet, string srcTable)
		{
			return new SqliteDataAdapter(cmd.Make()).Fill(dataSet, srcTable);
		}
	}
}
