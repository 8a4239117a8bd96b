namespace Data
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data;
    using System.Linq;
    /// <summary>
    /// Connects all clases with DAL
    /// </summary>
    public abstract class DALEntity : IDisposable
    {        
        
        public MySql.Data.MySqlClient.MySqlClientFactory dbFactory { get; set; }
        protected MySql.Data.MySqlClient.MySqlTransaction dbTransaction;

        protected MySql.Data.MySqlClient.MySqlConnection dbConnection;
        protected MySql.Data.MySqlClient.MySqlDataReader dbDataReader;
        protected MySql.Data.MySqlClient.MySqlCommand dbCommand;

        private string strConnection;
        protected string strConnectionName;

        /// <summary>
        /// Object Transaction Fabrica creada
        /// </summary>
        public MySql.Data.MySqlClient.MySqlTransaction Transaction{get { return dbTransaction; } set { dbTransaction = value; }}
        protected MySql.Data.MySqlClient.MySqlCommand Command { get { return dbCommand; } set { dbCommand = value; } }

        /// <summary>
        /// Object Connection FAbrica creada
        /// </summary>
        public MySql.Data.MySqlClient.MySqlConnection Connection { get { return dbConnection; } set { dbConnection = value; } }

        /// <summary>
        /// Called once per row by SqlSearch, SqlList and PaggingSqlList, after Read() has
        /// succeeded. It must only read the current row and never advance the reader.
        /// </summary>
        protected abstract T LoadObjects<T>(MySql.Data.MySqlClient.MySqlDataReader DR) where T : Entidades.Entity;

        /// <summary>
        /// Create a paramater being a string as name, this params is to replace value chain
        /// </summary>
        /// <param name="Name">Name param</param>
        /// <param name="Type">Param type</param>
        /// <param name="Value">Value to replace</param>
        /// <param name="Direction">It can be entering or exiting only has value enter param</param>
        /// <returns>A new object param</returns>
        protected MySql.Data.MySqlClient.MySqlParameter NewParameter(string Name, DbType Type, object Value, ParameterDirection Direction = ParameterDirection.Input)
        {
            return new MySql.Data.MySqlClient.MySqlParameter() { ParameterName = Name, DbType = Type, Direction = Direction, Value = Value};
        }

        /// <summary>
        /// Create query Command SQL or T-SQL to be executed
        /// </summary>
        /// <param name="strQuery">Query to be executed</param>
        /// <returns>A new object Command</returns>
        protected MySql.Data.MySqlClient.MySqlCommand GetQueryCommand(string strQuery)
        {
            // The command binds whatever connection and transaction the fields hold at this
            // moment. A transaction opened later is not attached to a command built earlier.
            return new MySql.Data.MySqlClient.MySqlCommand()
                   {
                       Connection = dbConnection,
                       CommandType = CommandType.Text,
                       CommandText = strQuery,
                       Transaction = dbTransaction
                   };
        }

        /// <summary>
        /// Create a new Store Procedure command to be executed
        /// </summary>
        /// <param name="strTableName">Table name or SP name to execute</param>
        /// <param name="cmType">Type of Command Stored Procedure or Text</param>
        /// <returns>A new object command</returns>
        protected MySql.Data.MySqlClient.MySqlCommand GetStoredProcCommand(string strTableName, CommandType cmType = CommandType.Text)
        {
            // This calls CreateCommand on dbConnection, so dbConnection must be non-null here. The
            // default type is Text, so pass CommandType.StoredProcedure to run a procedure by
            // name.
            var Command = dbConnection.CreateCommand();
            Command.CommandType = cmType;
            Command.CommandText = strTableName;
            Command.Transaction = Transaction;
            return Command;
        }

        /// <summary>
        /// Save parameters in SQL or T-SQL desired query to be executed
        /// </summary>
        /// <param name="Command">Command to receive the param</param>
        /// <param name="ParameterName">Name Param</param>
        /// <param name="Type">Type Param</param>
        /// <param name="Value">Value to be replaced</param>
        protected void AddInParameter(MySql.Data.MySqlClient.MySqlCommand Command, string ParameterName, DbType Type, object Value)
        {
            Command.Parameters.Add(NewParameter(ParameterName, Type, Value, ParameterDirection.Input));
        }

        /// <summary>
        /// Save parameters in SQL or T-SQL desired query to be executed
        /// </summary>
        /// <param name="Command">Command to receive the param</param>
        /// <param name="ParameterName">Name Param</param>
        /// <param name="Type">Type Param</param>
        /// <param name="Value">Value to be replaced</param>
        /// <param name="parameterDirection">It can be entering or exiting only has value enter param</param>
        protected void AddInParameter(MySql.Data.MySqlClient.MySqlCommand Command, string ParameterName, DbType Type, object Value, ParameterDirection parameterDirection)
        {
            Command.Parameters.Add(NewParameter(ParameterName, Type, Value, parameterDirection));
        }

        /// <summary>
        /// Convert a list of long IDs to a String 
        /// </summary>
        /// <param name="Keys">Data to be converted</param>
        /// <returns>String with data</returns>
        protected string KeysArray(IEnumerable<long> Keys)
        {
            // An empty list gives "(0)", so "IN (0)" stays valid SQL. For example, {3, 7} gives
            // "(3,7)". Keys is enumerated twice, once by Count() and once by Join.
            if (Keys.Count() > 0)
            {
                return "(" + string.Join(",", Keys) + ")";
            }
            return "(0)";
        }

        /// <summary>
        /// Convert a list of string IDs to a String 
        /// </summary>
        /// <param name="Keys">Data to be converted</param>
        /// <returns>String with data</returns>
        protected string KeysArray(IEnumerable<string> Keys)
        {
            if (Keys.Count() > 0)
            {
                // Each key is escaped and quoted, and a null key becomes an empty string. For
                // example, {"A", "B"} gives "('A','B')".
                return "('" + string.Join("','", Keys.Select(Key => MySql.Data.MySqlClient.MySqlHelper.EscapeString(Key ?? ""))) + "')";
            }
            return "('" + Keys + "')";
        }

        /// <summary>
        /// Get a list using SP Command
        /// </summary>
        /// <param name="Command">Store Procedure Command</param>
        /// <returns>A list need it</returns>
        protected MySql.Data.MySqlClient.MySqlDataReader GenericList(MySql.Data.MySqlClient.MySqlCommand Command)
        {
            // The reader comes back still open. The caller must close it with DisposeReader before
            // running another command on the same connection, since a MySQL connection allows one
            // open reader at a time.
            MySql.Data.MySqlClient.MySqlDataReader DR = null;
            try
            {
                DR = Command.ExecuteReader();
            }
            catch (Exception ex)
            {
                // The DALException carries ex.Message and ex.InnerException. The caught
                // exception's own stack trace is not attached to it.
                throw new DALException(ex.Message, ex.InnerException);
            }
            return DR;
        }

        /// <summary>
        /// Get a list needed using SQL or T-SQL query
        /// </summary>
        /// <param name="strQuery">Query SQL o T-SQL</param>
        /// <returns>A list</returns>
        protected MySql.Data.MySqlClient.MySqlDataReader GenericList(string strQuery)
        {

            // The reader comes back still open and is bound to the current connection and
            // transaction. The caller must close it.
            MySql.Data.MySqlClient.MySqlDataReader DR = null;
            try
            {
                DR = GetQueryCommand(strQuery).ExecuteReader();
            }
            catch (Exception ex)
            {
                throw new DALException(ex.Message, ex.InnerException);
            }
            return DR;
        }

        /// <summary>
        /// Counter for the number of records in different status
        /// </summary>
        /// <typeparam name="T">It is type of list it will be counted</typeparam>
        /// <param name="Collection">Collection of elements that you want mount</param>
        /// <param name="Status">Condicition status</param>
        /// <returns>Record number</returns>
        protected long Count<T>(List<T> Collection, Entidades.StatusType Status) where T : Entidades.Entity
        {
            // An empty list, or a list with no entity in Status, gives 0.
            long Counter = 0;
            foreach (T obj in Collection)
            {
                if (obj.statusType == Status)
                {
                    Counter++;
                }
            }
            return Counter;
        }

        /// <summary>
        /// Generic function for making the list using queries
        /// </summary>
        /// <typeparam name="T">Type of list to be made</typeparam>
        /// <param name="strQuery">Query to make the query</param>
        /// <returns>A list with type needed</returns>
        protected T SqlSearch<T>(string strQuery) where T : Entidades.Entity, new()
        {
            MySql.Data.MySqlClient.MySqlDataReader drReader = null;
            T obj = default(T);
            try
            {
                // DisposeConnection sets dbConnection to null after each call, so the connection
                // is rebuilt here from strConnection.
                if (dbConnection == null)
                    dbConnection = new MySql.Data.MySqlClient.MySqlConnection(strConnection);
                if (dbConnection.State != ConnectionState.Open)
                    dbConnection.Open();

                drReader = GenericList(strQuery);

                // Only the first row is mapped and any further rows are ignored. With no rows, the
                // method returns default(T), which is null.
                if (drReader.Read())
                    obj = LoadObjects<T>(drReader);
            }
            catch (Exception ex)
            {
                throw new DALException(ex.Message, ex.InnerException);
            }
            finally
            {
                // The reader must be closed before the connection is released. DisposeConnection
                // leaves the connection open while a transaction is pending, so calls between
                // OpenTransaction and Commit share one connection.
                DisposeReader(drReader);
                DisposeConnection();
            }

            return obj;
        }

        /// <summary>
        /// Generic function for making the list using queries
        /// </summary>
        /// <typeparam name="T">Type of list to be made</typeparam>
        /// <param name="strQuery">Query to make the query</param>
        /// <returns>A list with type needed</returns>
        public List<T> SqlList<T>(string strQuery) where T : Entidades.Entity
        {
            List<T> Collection = new List<T>();
            MySql.Data.MySqlClient.MySqlDataReader drReader = null;
            try
            {
                if (dbConnection == null)
                    dbConnection = new MySql.Data.MySqlClient.MySqlConnection(strConnection);
                if (dbConnection.State != ConnectionState.Open)
                    dbConnection.Open();

                drReader = GenericList(strQuery);

                while (drReader.Read())
                    Collection.Add(LoadObjects<T>(drReader));
            }
            catch (Exception ex)
            {
                throw new DALException(ex.Message, ex.InnerException);
            }
            finally
            {
                DisposeReader(drReader);
                DisposeConnection();
            }

            return Collection;
        }

        /// <summary>
        /// Generic function for making the paging list using queries
        /// </summary>
        /// <typeparam name="T">Type of list to be made</typeparam>
        /// <param name="strQuery">Query to make the query</param>
        /// <param name="lngPage">Page to be search</param>
        /// <param name="lngRecordsPerPage">Records to be search</param>
        /// <returns>A list with type needed</returns>
        protected List<T> PaggingSqlList<T>(string strQuery, long lngPage, long lngRecordsPerPage) where T : Entidades.Entity
        {
            List<T> Collection = new List<T>();
            MySql.Data.MySqlClient.MySqlDataReader drReader = null;
            try
            {
                if (dbConnection == null)
                    dbConnection = new MySql.Data.MySqlClient.MySqlConnection(strConnection);
                if (dbConnection.State != ConnectionState.Open)
                    dbConnection.Open();

                // The page is zero-based, and note that the arguments are swapped in the format.
                // Page 2 with 20 per page appends " LIMIT 20 OFFSET 40 ". strQuery must not
                // already end in a LIMIT clause.
                strQuery += string.Format(" LIMIT {1} OFFSET {0} ", lngPage * lngRecordsPerPage, lngRecordsPerPage);
                drReader = GenericList(strQuery);

                while (drReader.Read())
                    Collection.Add(LoadObjects<T>(drReader));
            }
            catch (Exception ex)
            {
                throw new DALException(ex.Message, ex.InnerException);
            }
            finally
            {
                DisposeReader(drReader);
                DisposeConnection();
            }

            return Collection;
        }

        /// <summary>
        /// Execute query to search record
        /// </summary>
        /// <param name="strQuery">Query to make the search</param>
        /// <returns>Object founded</returns>
        protected object Value(string strQuery)
        {
            // Unlike the list helpers, this leaves the connection open afterwards. It stays open
            // until DisposeConnection, Dispose, or a commit or rollback. ExecuteScalar returns
            // null when there are no rows and DBNull.Value for an SQL NULL.
            object Result = null;

            if (dbConnection == null)
                dbConnection = new MySql.Data.MySqlClient.MySqlConnection(strConnection);
            if (dbConnection.State != ConnectionState.Open)
                dbConnection.Open();

            var sqlCommand = GetQueryCommand(strQuery);
            try
            {
                Result = sqlCommand.ExecuteScalar();
            }
            catch (Exception ex)
            {
                throw new DALException(ex.Message, ex.InnerException);
            }

            return Result;
        }

        /// <summary>
        /// Open transaction to save and everything to have changes
        /// </summary>
        public void OpenTransaction()
        {
            try
            {
                if (dbConnection == null)
                    dbConnection = new MySql.Data.MySqlClient.MySqlConnection(strConnection);
                if (dbConnection.State != ConnectionState.Open)
                    dbConnection.Open();

                // Serializable isolation. Every command built after this point carries the
                // transaction until Commit or Rollback clears it.
                dbTransaction = dbConnection.BeginTransaction(IsolationLevel.Serializable);
                
            }
            catch (Exception ex)
            {
                throw new DALException(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// Commit the connection has been active and accept the changes
        /// </summary>
        public void CommitTransaction()
        {
            try
            {
                if (dbTransaction != null)
                {
                    // The order matters. dbTransaction must be null before DisposeConnection runs,
                    // because DisposeConnection does nothing while a transaction is set. With no
                    // open transaction, this method does nothing.
                    dbTransaction.Commit();
                    dbTransaction.Dispose();
                    dbTransaction = null;
                    DisposeConnection();
                }
                
            }
            catch (Exception ex)
            {
                throw new DALException(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// Rolls back the connection that has been active and has not changed
        /// </summary>
        public void RollbackTransaction()
        {
            try
            {
                if (dbTransaction != null)
                {
                    // Same order as the commit: clear the transaction first so that
                    // DisposeConnection really closes the connection. With no open transaction,
                    // this method does nothing.
                    dbTransaction.Rollback();
                    dbTransaction.Dispose();
                    dbTransaction = null;
                    DisposeConnection();
                }

            }
            catch (Exception ex)
            {
                throw new DALException(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// Initilize this object with a connection info
        /// </summary>
        protected DALEntity()
        {

            // The connection opens right away. A connect failure here is thrown as is, not wrapped
            // in a DALException.
            strConnection = ConfigurationManager.AppSettings["CadenaConexion"];
            dbConnection = new MySql.Data.MySqlClient.MySqlConnection();
            dbConnection.ConnectionString = strConnection;
            dbConnection.Open();
        }

        /// <summary>
        /// Initilize this object with a DatabaseConection
        /// </summary>
        /// <param name="Factory">Connection database Factory</param>
        /// <param name="Transaction">Transaction Factory</param>
        public DALEntity(Object Factory, Object Transaction)
        {
            try
            {
                // Both objects are cast, but the connection is then replaced by the transaction's
                // own connection. A null Transaction or a wrong type surfaces as a DALException.
                // While dbTransaction is set, this object never closes the shared connection.
                dbConnection = (MySql.Data.MySqlClient.MySqlConnection) Factory;
                dbTransaction = (MySql.Data.MySqlClient.MySqlTransaction) Transaction;
                strConnection = dbTransaction.Connection.ConnectionString;
                dbConnection = dbTransaction.Connection;
            }
            catch (Exception ex)
            {
                throw new DALException(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// Initializes this object with a connection string
        /// </summary>
        /// <param name="ConnectionName">Connection string of the database; null for the app setting CadenaConexion</param>
        public DALEntity(string ConnectionName)
        {
            // Only null falls back to CadenaConexion. An empty string is used as it is. The
            // connection opens right away.
            strConnection = ConnectionName ?? ConfigurationManager.AppSettings["CadenaConexion"];
            dbConnection = new MySql.Data.MySqlClient.MySqlConnection();
            dbConnection.ConnectionString = strConnection;
            dbConnection.Open();
        }

        /// <summary>
        /// Dispose connection
        /// </summary>
        public void Dispose()
        {
            // While a transaction is open this does nothing, so commit or roll back first to
            // release the connection.
            DisposeConnection();
        }

        /// <summary>
        /// Dispose connection
        /// </summary>
        protected void DisposeConnection()
        {
            try
            {
                // The connection is kept while a transaction is pending, so that several saves can
                // run on it before the commit.
                if (dbConnection != null && dbTransaction == null)
                {
                    if (dbConnection.State != ConnectionState.Closed)
                        dbConnection.Close();
                    dbConnection.Dispose();
                    dbConnection = null;
                }

            }
            catch (Exception ex)
            {
                throw new DALException(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// Dispose connection Reader
        /// </summary>
        /// <param name="drReader"></param>
        protected void DisposeReader(IDataReader drReader)
        {
            try
            {
                if (drReader != null)
                {

                    // A null reader, which is what callers pass when ExecuteReader failed, is
                    // ignored.
                    if (!drReader.IsClosed)
                        drReader.Close();

                    drReader.Dispose();
                }
            }
            catch (Exception ex)
            {
                throw new DALException(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// Dispose connection Command
        /// </summary>
        protected void DisposeCommand()
        {
            if (Command != null)
                Command.Dispose();

            // The field is set to null so that the next Save builds a fresh command.
            Command = null;
        }
    }
}
