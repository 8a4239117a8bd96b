/*
 * Loads and stores records of the tblcobropendiente table as Entidades.Base.CobrosPendientes
 * objects, identified by a 64-bit IdCobroPendiente. Save maps the entity's statusType to one of
 * three statements, binds all thirteen fields with explicit DbTypes, runs the statement and clears
 * the status. The read paths assemble SELECT strings for SqlList or SqlSearch and depend on
 * LoadObjects to convert rows, reading each column by position. Pass actionDisposeConection false
 * to keep the connection open after Save for later calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Entidades;
using Entidades.Base;
using MySql.Data.MySqlClient;

namespace Data.Base
{
    public class CobrosPendientes : DALEntity
    {
        String strConnection;
		//
		// Constructors
		//
		public CobrosPendientes() { }

        internal CobrosPendientes(String ConnectionName, object Factory) : base (ConnectionName, Factory) { }

		public CobrosPendientes (object Factory, object Transaction): base(Factory, Transaction) {}

		/// <summary>
		/// Sends the connection string to the base class and also stores it in strConnection.
		/// </summary>
		public CobrosPendientes(string strConnection) : base(strConnection)
		{
			this.strConnection = strConnection;
		}

        public void Save(Entidades.Base.CobrosPendientes BEObj, Boolean actionDisposeConection = true)
        {
            String strQuery = "";
            if (BEObj.statusType == StatusType.Insert)
            {
                strQuery = " INSERT INTO tblcobropendiente (IdCobroPendiente,IdRegistro,IdGrupo,IdCliente,IdVendedor,Fecha,Monto,IdTipo,Descripcion,NroDoc,Latitud,Longitud,Estado) VALUES(@IdCobroPendiente,@IdRegistro,@IdGrupo,@IdCliente,@IdVendedor,@Fecha,@Monto,@IdTipo,@Descripcion,@NroDoc,@Latitud,@Longitud,@Estado) ";
            }
            else if (BEObj.statusType == StatusType.Update)
            {
                strQuery = "UPDATE tblcobropendiente SET " + 





                    " IdRegistro = @IdRegistro," +
                    "IdGrupo = @IdGrupo," +
                    "IdCliente = @IdCliente," +
                    "IdVendedor = @IdVendedor," +
                    "Fecha = @Fecha," +
                    "Monto = @Monto," +
                    "IdTipo = @IdTipo," +
                    "Descripcion = @Descripcion," +
                    "NroDoc = @NroDoc," +
                    "Latitud = @Latitud," +
                    "Longitud = @Longitud," +
                    "Estado = @Estado " +
                    " " +

                    "" +
                    " WHERE IdCobroPendiente = @IdCobroPendiente ";
            }
            else if (BEObj.statusType == StatusType.Delete)
            {
                strQuery = "DELETE FROM tblcobropendiente WHERE IdCobroPendiente = @IdCobroPendiente";
            }
            try
            {
                if (BEObj.statusType != StatusType.None)
                {
                    Command = GetQueryCommand(strQuery);
                	
// Both identifiers are bound as Int64, Fecha as Date, Monto as Double and Estado as Int32. Latitud
// and Longitud are bound as strings.
AddInParameter(Command, "@IdCobroPendiente", DbType.Int64, BEObj.idCobroPendiente);
                																			
AddInParameter(Command, "@IdRegistro", DbType.Int64, BEObj.idRegistro);
                																			
AddInParameter(Command, "@IdGrupo", DbType.String, BEObj.idGrupo);
                																			
AddInParameter(Command, "@IdCliente", DbType.String, BEObj.idCliente);
                																			
AddInParameter(Command, "@IdVendedor", DbType.String, BEObj.idVendedor);
                																			
AddInParameter(Command, "@Fecha", DbType.Date, BEObj.fecha);
                																			
AddInParameter(Command, "@Monto", DbType.Double, BEObj.monto);
                																			
AddInParameter(Command, "@IdTipo", DbType.String, BEObj.idTipo);
                																			
AddInParameter(Command, "@Descripcion", DbType.String, BEObj.descripcion);
                																			
AddInParameter(Command, "@NroDoc", DbType.String, BEObj.nroDoc);
                																			
AddInParameter(Command, "@Latitud", DbType.String, BEObj.latitud);
                																			
AddInParameter(Command, "@Longitud", DbType.String, BEObj.longitud);
                	
// Unlike the positive-only check used elsewhere, Estado is written exactly as held, so 0 is stored
// as 0.
AddInParameter(Command, "@Estado", DbType.Int32, BEObj.estado);
                																			
                    Command.ExecuteNonQuery();
                    // Runs only after a successful ExecuteNonQuery, so a failed save leaves the
                    // pending status in place.
                    BEObj.statusType = StatusType.None;
                }
            }
            catch (Exception ex)
            {
                // Wraps any exception in DALException, passing on the message and the caught
                // exception's InnerException.
                throw new DALException(ex.Message, ex.InnerException);
            }
            finally
            {
                DisposeCommand();
                // When false, the connection is left open for the next call. The command is
                // disposed regardless.
                if (actionDisposeConection)
                {
                    DisposeConnection();
                }
            }
        }

        internal Entidades.Base.CobrosPendientes ReturnMaster(Int64 IdCobroPendiente, params Enum[] Relations)
        {
            return Search(IdCobroPendiente, Relations);
        }

        /// <summary>
        /// KeysArray supplies the text after IN, and LoadRelations runs only for a non-empty result
        /// with at least one relation requested.
        /// </summary>
        internal List<Entidades.Base.CobrosPendientes> ReturnChild(IEnumerable<String> Keys, params Enum[] Relations)
        {
            String strQuery = "SELECT * FROM tblcobropendiente WHERE idCobroPendiente IN " + KeysArray(Keys);
            //ejecutar la consulta
            List<Entidades.Base.CobrosPendientes> Entity = null;
            Entity = SqlList<Entidades.Base.CobrosPendientes>(strQuery);
            if (Entity.Count > 0 && Relations.Count() > 0)
            {
                LoadRelations(Entity, Relations);
            }
            return Entity;
        }

        /// <summary>
        /// Reads the thirteen columns by ordinal with typed getters, so the table's column order
        /// and types must match: 0 and 1 as Int64, 5 as DateTime, 6 as Double, 12 as Int32, and the
        /// rest as strings. Ordinal 0 has no null check. A NULL in any other column leaves the
        /// matching field at its default.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
                Entidades.Base.CobrosPendientes _CobrosPendientes = new Entidades.Base.CobrosPendientes();
                _CobrosPendientes.idCobroPendiente = DR.GetInt64(0);
            
            if(!DR.IsDBNull(1)) _CobrosPendientes.idRegistro= DR.GetInt64(1);
            
            if(!DR.IsDBNull(2)) _CobrosPendientes.idGrupo= DR.GetString(2);
            
            if(!DR.IsDBNull(3)) _CobrosPendientes.idCliente= DR.GetString(3);
            
            if(!DR.IsDBNull(4)) _CobrosPendientes.idVendedor= DR.GetString(4);
            
            if(!DR.IsDBNull(5)) _CobrosPendientes.fecha= DR.GetDateTime(5);
            
            if(!DR.IsDBNull(6)) _CobrosPendientes.monto= DR.GetDouble(6);
            
            if(!DR.IsDBNull(7)) _CobrosPendientes.idTipo= DR.GetString(7);
            
            if(!DR.IsDBNull(8)) _CobrosPendientes.descripcion= DR.GetString(8);
            
            if(!DR.IsDBNull(9)) _CobrosPendientes.nroDoc= DR.GetString(9);
            
            if(!DR.IsDBNull(10)) _CobrosPendientes.latitud= DR.GetString(10);
            
            if(!DR.IsDBNull(11)) _CobrosPendientes.longitud= DR.GetString(11);
            
            if(!DR.IsDBNull(12)) _CobrosPendientes.estado= DR.GetInt32(12);
            
            return (T) (Object) _CobrosPendientes;
        }

        protected void LoadRelations(List<Entidades.Base.CobrosPendientes> Collection, params Enum[] Relations)
        {

        }

        protected void LoadRelations(Entidades.Base.CobrosPendientes BEObj, params Enum[] Relations)
        {

        }

        /// <summary>
        /// Conditions and Order are added to the SQL unchanged. An empty Conditions means no WHERE
        /// clause, and a null one throws. Order always follows ORDER BY, so it must name a sort
        /// column.
        /// </summary>
        public List<Entidades.Base.CobrosPendientes> List(String Order, String Conditions, params Enum[] Relations)
        {
            String strQuery = "SELECT * FROM tblcobropendiente ";
            strQuery += Conditions.Length > 0 ? " WHERE " + Conditions : "";
            strQuery += " ORDER BY " + Order;
            List<Entidades.Base.CobrosPendientes> _list = SqlList<Entidades.Base.CobrosPendientes>(strQuery);
            if (_list.Count > 0 && Relations.Count() > 0)
            {
                LoadRelations(_list, Relations);
            }
            return _list;
        }

        public Entidades.Base.CobrosPendientes Search(Int64 IdCobroPendiente, params Enum[] Relations)
        {
            // The key is a number, so it is appended without quotes or escaping. For example, 42
            // gives SELECT * FROM tblcobropendiente WHERE idCobroPendiente = 42.
            String strQuery = "SELECT * FROM tblcobropendiente WHERE idCobroPendiente = " + IdCobroPendiente;
            Entidades.Base.CobrosPendientes BEObj = SqlSearch<Entidades.Base.CobrosPendientes>(strQuery);
            if (BEObj != null)
            {
                LoadRelations(BEObj, Relations);
            }
            return BEObj;
        }


    }
}
