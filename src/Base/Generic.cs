/*
 * Runs a query whose SQL text comes from the GENERAR_QUERY stored procedure and returns its rows
 * as a list of column-name-to-value dictionaries. Unlike the DALEntity classes, it owns its
 * MySqlConnection in dbConnection. GetQuery opens the connection, GetQueryCommand and GenericList
 * build and run commands on it, and the dispose helpers close it. Each GetQuery call opens a fresh
 * connection and closes it before returning.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using System.Data;


namespace Data.Base
{
    public class Generic : IDisposable
    {
        private string strConnection;
        /// <summary>
        /// Shared by every method below. GetQueryCommand works only after GetQuery has assigned and
        /// opened it, and DisposeConnection sets it back to null.
        /// </summary>
        private MySqlConnection dbConnection;

        public object GetQuery(int tipo, string parametros, params Enum[] Relations)
        {
            MySqlDataReader dr = null;
            List<Dictionary<string, object>> Collection = new List<Dictionary<string, object>> { };
           
            try
            {
                
                string cmd = "";

                // A connection string passed to the constructor takes precedence; otherwise the
                // CadenaConexion app setting is used.
                String cadenaConexion = strConnection ?? System.Configuration.ConfigurationManager.AppSettings["CadenaConexion"];

                dbConnection = new MySqlConnection();
                dbConnection.ConnectionString = cadenaConexion;
                dbConnection.Open();

                MySqlCommand queryCommand = new MySqlCommand
                {
                    Connection = dbConnection,
                    CommandType = CommandType.StoredProcedure,
                    CommandText = "GENERAR_QUERY"
                };

                queryCommand.Parameters.AddWithValue("_TIPO", tipo);
                queryCommand.Parameters.AddWithValue("_PARAMETROS", parametros);

                // _QUERY is an output parameter. cmd starts empty and is replaced by the SQL text
                // the procedure writes. If the procedure leaves it NULL, the string cast throws
                // and the caller receives a DALException.
                queryCommand.Parameters.Add(NewParameter("_QUERY", DbType.String, cmd, ParameterDirection.Output));

                queryCommand.ExecuteNonQuery();
                cmd = (string)queryCommand.Parameters["_QUERY"].Value;


                if (dbConnection.State != System.Data.ConnectionState.Open)
                    dbConnection.Open();

                dr = GenericList(cmd);
                while (dr.Read())
                {
                    Dictionary<string, object> consulta = new Dictionary<string, object>();
                    for (int i = 0; i < dr.FieldCount; i++)
                    {
                        // Each row becomes a new dictionary keyed by column name. NULL values stay
                        // as DBNull.Value, and when two columns share a name the later one
                        // overwrites the earlier. For example, a row with IdCliente 'C1' and a
                        // NULL nombre gives {IdCliente: "C1", nombre: DBNull.Value}.
                        consulta[dr.GetName(i)] = dr[i];
                    }
                    Collection.Add(consulta);
                }           
                return Collection;
            }          
            catch (Exception ex)
            {
                throw new DALException(ex.Message, ex.InnerException);
            }
            finally
            {
                // The reader is closed before the connection because it is still reading over it.
                // Both steps run after success and after failure.
                DisposeReader(dr);
                DisposeConnection();
            }  
        }

        protected MySqlParameter NewParameter(String Name, DbType Type, Object Value, ParameterDirection Direction = ParameterDirection.Input)
        {
            return new MySqlParameter { ParameterName = Name, DbType = Type, Direction = Direction, Value = Value };
        }

        protected MySqlDataReader GenericList(string strQuery)
        {
            MySqlDataReader dr = null;
            try
            {
                dr = GetQueryCommand(strQuery).ExecuteReader();
            }
            catch (Exception ex)
            {
                throw new DALException(ex.Message, ex.InnerException);
            }
            return dr;
        }

        protected MySqlCommand GetQueryCommand(string strQuery)
        {
            return new MySqlCommand
            {
                Connection = dbConnection,
                CommandType = CommandType.Text,
                CommandText = strQuery
            };
        }

        #region "DISPOSE"
        protected void DisposeConnection()
        {
            try
            {
                if (dbConnection != null)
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

        protected void DisposeReader(IDataReader drReader)
        {
            try
            {
                if (drReader != null)
                {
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

        #endregion

        public void Dispose()
        {
            // After GetQuery has finished, dbConnection is already null, so this call does
            // nothing.
            DisposeConnection();
        }


        public Generic()
        {

        }

        /// <summary>
        /// These two constructors ignore their arguments, so such instances fall back to the
        /// CadenaConexion setting.
        /// </summary>
        internal Generic(string ConnectionName, Object Factory)
        { }

        public Generic(Object Factory, Object Transaction)
        { }

        public Generic(string strConnection)
        {
            this.strConnection = strConnection;
        }


    }
}
