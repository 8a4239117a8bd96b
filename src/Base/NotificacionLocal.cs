/*
 * Writes and reads rows of tblnotificacionlocal as Entidades.Base.NotificacionLocal objects. Save
 * runs one INSERT, UPDATE or DELETE chosen by the entity's statusType, then resets that status to
 * Nothing. The Get methods build SELECT text, with string arguments passed through Escape, and
 * return rows whose column positions match what LoadObjects reads. Requested relations are only
 * forwarded to the LoadRelations overloads.
 */
using System;
using System.Data;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Text;
using System.Collections.Generic;

using Entidades;
using Entidades.Base;

namespace Data.Base
{
	public class NotificacionLocal : DALEntity
	{
        private string strConnection;

        /// <summary>
        /// New inserts, Edited updates and Delete removes. Any other status leaves the SQL empty,
        /// so neither branch below runs and only the cleanup in finally happens. Pass false for
        /// actionDisposeConection to keep the connection open for further calls on this instance.
        /// </summary>
        public void Save(Entidades.Base.NotificacionLocal BEObj, bool actionDisposeConection = true)
        {
            string sqlServer = "";
            if (BEObj.statusType == StatusType.New)
            {
                // NULL in IdNotificacionLocal leaves the key for the table to assign.
                sqlServer = @" INSERT INTO tblnotificacionlocal (IdNotificacionLocal,Tipo,Descripcion,Estado,IdPedido,IdDetPedido,IdProducto,Registrado,Leido,Entregado,IdUsuario,IdFecha) VALUES(NULL,@Tipo,@Descripcion,@Estado,@IdPedido,@IdDetPedido,@IdProducto,@Registrado,@Leido,@Entregado,@IdUsuario,@IdFecha) ";
            }
            if (BEObj.statusType == StatusType.Edited)
            {
                sqlServer = @"UPDATE tblnotificacionlocal SET  Estado = @Estado,Leido = @Leido, Entregado = @Entregado   WHERE IdNotificacionLocal = @IdNotificacionLocal ";
            }
            if (BEObj.statusType == StatusType.Delete)
            {
                sqlServer = @"DELETE FROM tblnotificacionlocal WHERE IdNotificacionLocal = @IdNotificacionLocal";
            }


            try
            {


                //Add a row to the main  table            
                if (BEObj.statusType == StatusType.New && BEObj.statusType != StatusType.Nothing)
                {
                    this.Command = GetQueryCommand(sqlServer);
                    AddInParameter(this.Command, "@Tipo", DbType.String, (object)BEObj.Tipo ?? DBNull.Value);
                    AddInParameter(this.Command, "@Descripcion", DbType.String, (object)BEObj.Descripcion ?? DBNull.Value);
                    // Estado of zero or below is stored as NULL, while non-positive order ids are
                    // stored as 0: an IdPedido of -1 is written as 0.
                    AddInParameter(this.Command, "@Estado", DbType.Int32, BEObj.Estado > 0 ? (object)BEObj.Estado : DBNull.Value);
                    AddInParameter(this.Command, "@IdPedido", DbType.Int64, BEObj.IdPedido > 0 ? BEObj.IdPedido : (object)0L);
                    AddInParameter(this.Command, "@IdDetPedido", DbType.Int64, BEObj.IdDetPedido > 0 ? BEObj.IdDetPedido : (object)0L);
                    AddInParameter(this.Command, "@IdProducto", DbType.String, (object)BEObj.IdProducto ?? DBNull.Value);
                    AddInParameter(this.Command, "@Registrado", DbType.DateTime, BEObj.Registrado);
                    AddInParameter(this.Command, "@Leido", DbType.DateTime, BEObj.Leido);
                    AddInParameter(this.Command, "@Entregado", DbType.DateTime, BEObj.Entregado); 
                    AddInParameter(this.Command, "@IdUsuario", DbType.String, (object)BEObj.IdUsuario ?? DBNull.Value);
                    // IdFecha is stamped with the local time of the save, not taken from the
                    // entity.
                    AddInParameter(this.Command, "@IdFecha", DbType.DateTime, DateTime.Now);
                    
                    this.Command.ExecuteNonQuery();
                    // Resetting to Nothing marks the entity as written, so a repeated Save without
                    // a new status change runs no statement.
                    BEObj.statusType = StatusType.Nothing;
                }
                //Update a row to the main table
                if ((BEObj.statusType == StatusType.Edited || BEObj.statusType == StatusType.Delete) && BEObj.statusType != StatusType.Nothing)
                {
                    // One parameter set serves both statements: UPDATE changes only Estado, Leido
                    // and Entregado on the matching id, and DELETE uses only @IdNotificacionLocal.
                    this.Command = GetQueryCommand(sqlServer);
                    AddInParameter(this.Command, "@IdNotificacionLocal", DbType.Int32, BEObj.IdNotificacionLocal);
                    AddInParameter(this.Command, "@Tipo", DbType.String, (object)BEObj.Tipo ?? DBNull.Value);
                    AddInParameter(this.Command, "@Descripcion", DbType.String, (object)BEObj.Descripcion ?? DBNull.Value);
                    AddInParameter(this.Command, "@Estado", DbType.Int32, BEObj.Estado > 0 ? (object)BEObj.Estado : DBNull.Value);
                    AddInParameter(this.Command, "@IdPedido", DbType.Int64, BEObj.IdPedido > 0 ? BEObj.IdPedido : (object)0L);
                    AddInParameter(this.Command, "@IdDetPedido", DbType.Int64, BEObj.IdDetPedido > 0 ? BEObj.IdDetPedido : (object)0L);
                    AddInParameter(this.Command, "@IdProducto", DbType.String, (object)BEObj.IdProducto ?? DBNull.Value);
                    AddInParameter(this.Command, "@Registrado", DbType.DateTime, BEObj.Registrado);
                    AddInParameter(this.Command, "@Leido", DbType.DateTime, BEObj.Leido);
                    AddInParameter(this.Command, "@Entregado", DbType.DateTime, BEObj.Entregado);
                    AddInParameter(this.Command, "@IdUsuario", DbType.String, (object)BEObj.IdUsuario ?? DBNull.Value);
                    AddInParameter(this.Command, "@IdFecha", DbType.DateTime, DateTime.Now);
                    this.Command.ExecuteNonQuery();
                    BEObj.statusType = StatusType.Nothing;
                }
            }
            catch (Exception ex)
            {
                // Failures are rethrown as DALException with the original message and the original
                // exception's inner exception.
                throw new Data.DALException(ex.Message, ex.InnerException);
            }
            finally
            {
                // Runs on success and failure alike, so the command is released even when
                // execution throws.
                DisposeCommand();
                if (actionDisposeConection) DisposeConnection();
            }

        }

        #region Load Object

        /// <summary>
        /// Loads every notification whose IdDetPedido is among Keys; the IN list text comes from
        /// KeysArray, and Relations is not used here.
        /// </summary>
        internal List<Entidades.Base.NotificacionLocal> ReturnChild(IEnumerable<Int64> Keys, params Enum[] Relations)
        {

            string sql = "SELECT * FROM tblnotificacionlocal WHERE IdDetPedido IN " + KeysArray(Keys);
            return SqlList<Entidades.Base.NotificacionLocal>(sql);

        }


        /// <summary>
        /// Reads twelve columns by position in the same order as the INSERT column list, so SELECT
        /// * relies on the table keeping that order. Column 0 is read without a null check; a NULL
        /// elsewhere leaves the property at its default.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
		{
			Entidades.Base.NotificacionLocal BEObj = new Entidades.Base.NotificacionLocal();

			BEObj.IdNotificacionLocal = DR.GetInt32(0);
			if (!DR.IsDBNull(1)) BEObj.Tipo = DR.GetString(1);
			if (!DR.IsDBNull(2)) BEObj.Descripcion = DR.GetString(2);
			if (!DR.IsDBNull(3)) BEObj.Estado = DR.GetInt32(3);
			if (!DR.IsDBNull(4)) BEObj.IdPedido = DR.GetInt64(4);
			if (!DR.IsDBNull(5)) BEObj.IdDetPedido = DR.GetInt64(5);
			if (!DR.IsDBNull(6)) BEObj.IdProducto = DR.GetString(6);
			if (!DR.IsDBNull(7)) BEObj.Registrado = DR.GetDateTime(7);
			if (!DR.IsDBNull(8)) BEObj.Leido = DR.GetDateTime(8);
			if (!DR.IsDBNull(9)) BEObj.Entregado = DR.GetDateTime(9);
			if (!DR.IsDBNull(10)) BEObj.IdUsuario = DR.GetString(10);
			if (!DR.IsDBNull(11)) BEObj.IdFecha = DR.GetDateTime(11);

			return (T)(object)BEObj;
		}

		/// <summary>
		/// MySqlHelper escapes quotes so the value fits inside a single-quoted literal; null passes
		/// through and concatenates as an empty string.
		/// </summary>
		private static string Escape(string value)
		{
			return value == null ? null : MySqlHelper.EscapeString(value);
		}

		#endregion

		#region Load Relations
		 
		protected void LoadRelations(List<Entidades.Base.NotificacionLocal> Collection, params Enum[] Relations)
		{
		     
		}
		 
		protected void LoadRelations(Entidades.Base.NotificacionLocal BEObj, params Enum[] Relations)
		{
		     
		}
		#endregion

		#region Search and Count

		/// <summary>
		/// Returns the whole table in no set order; relations are loaded only when rows came back
		/// and at least one relation was requested.
		/// </summary>
		public List<Entidades.Base.NotificacionLocal> GetNotificaciones(params Enum[] Relations)
		{

			List<Entidades.Base.NotificacionLocal> Collection = new List<Entidades.Base.NotificacionLocal>();
			string sqlServer = " SELECT * FROM tblnotificacionlocal ";

			Collection = SqlList<Entidades.Base.NotificacionLocal>(sqlServer);

			if (Collection.Count > 0 && Relations.Count() > 0)
				LoadRelations(Collection, Relations);

			return Collection;

		}


        /// <summary>
        /// Finds the first notification for the given order, detail row and product whose estado is
        /// 1 or 2. The numeric ids are concatenated directly, while the product id is escaped and
        /// quoted. When nothing matches the search result is null and is returned as is.
        /// </summary>
        public Entidades.Base.NotificacionLocal GetNotificacionLocal(Int64 IdPedido, Int64 IdDetPedido, string IdProducto, params Enum[] Relations)
        {

            Entidades.Base.NotificacionLocal BEObj = new Entidades.Base.NotificacionLocal();
            string sql = " SELECT * FROM tblnotificacionlocal where IdPedido = " + IdPedido + " and IdDetPedido = " + IdDetPedido + " and IdProducto='" + Escape(IdProducto) + "' and estado in (1,2) limit 1";

            BEObj = SqlSearch<Entidades.Base.NotificacionLocal>(sql);

            if (BEObj != null)
                LoadRelations(BEObj, Relations);

            return BEObj;
        }


		/// <summary>
		/// Returns at most the 15 newest notifications for the user and type, latest IdFecha first.
		/// </summary>
		public List<Entidades.Base.NotificacionLocal> GetNotificacionesByUsuario(String IdUsuario, String tipo, params Enum[] Relations)
		{

			List<Entidades.Base.NotificacionLocal> Collection = new List<Entidades.Base.NotificacionLocal>();
			string sqlServer = " SELECT * FROM tblnotificacionlocal where IdUsuario = '" + Escape(IdUsuario) + "' AND Tipo = '" + Escape(tipo) + "'  ORDER BY IDFECHA DESC LIMIT 15";

			Collection = SqlList<Entidades.Base.NotificacionLocal>(sqlServer);

			if (Collection.Count > 0 && Relations.Count() > 0)
				LoadRelations(Collection, Relations);

			return Collection;

		}

		/// <summary>
		/// Returns a list holding at most one row, the user's latest notification by IdFecha, of
		/// any type.
		/// </summary>
		public List<Entidades.Base.NotificacionLocal> GetNotificacionesByUsuario(String IdUsuario, params Enum[] Relations)
		{

			List<Entidades.Base.NotificacionLocal> Collection = new List<Entidades.Base.NotificacionLocal>();
			string sqlServer = " SELECT * FROM tblnotificacionlocal where IdUsuario = '" + Escape(IdUsuario) + "'  ORDER BY IDFECHA DESC LIMIT 1";

			Collection = SqlList<Entidades.Base.NotificacionLocal>(sqlServer);

			if (Collection.Count > 0 && Relations.Count() > 0)
				LoadRelations(Collection, Relations);

			return Collection;

		}
		#endregion


		#region Simple Querys

		public NotificacionLocal()
		{ }

		///<summary> 
		///Constructor to acces the data base for the entityName: NotificacionLocal
		///</summary> 
		///<param name="ConnectionName" type="string">
		///Connection Name from App.Config Connection Section
		///</param> 
		///<param name="Factory" type="string">
		///Connection Name to select the Factory Members
		///</param>

		internal NotificacionLocal(string ConnectionName, Object Factory) : base(ConnectionName, Factory) { }

		///<summary> 
		///Constructor to acces the data base for the entityName: NotificacionLocal
		///</summary> 
		///<param name="Factory" type="string">
		///Connection Name to select the Factory Members
		///</param>
		///<param name="Transaction" type="string">
		///string to instance a new transaction connection
		///</param>

		public NotificacionLocal(object Factory, object Transaction) : base(Factory, Transaction) { }
		#endregion


		#region Constructors

		/// <summary>
		/// Keeps the connection string in strConnection after passing it to DALEntity.
		/// </summary>
		public NotificacionLocal(string strConnection) : base(strConnection)
		{
			this.strConnection = strConnection;
		}

		#endregion


	}
}
