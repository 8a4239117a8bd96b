/*
 * Maps rows of tblordermobile to and from Entidades.Base.OrderMobile. Save turns the entity's
 * statusType into one INSERT, UPDATE or DELETE, binds every field as a parameter and then resets
 * the status to None, so saving the same object twice in a row writes once. The read methods build
 * SELECT text and pass it to the inherited SqlList or SqlSearch, which use LoadObjects to turn
 * each row into an entity by column position. Entities that are found are then handed to
 * LoadRelations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Entidades;
using MySql.Data.MySqlClient;
using System.Data;
using Entidades.Base;

namespace Data.Base
{
	public class OrderMobile:DALEntity
	{
		string strConnection; 
		#region Constructores
		public OrderMobile() : base() { }
		internal OrderMobile(string ConnectionName, object Factory) : base(ConnectionName, Factory) { }
		public OrderMobile(object Factory, object Transaction) : base(Factory, Transaction) { }
		/// <summary>
		/// Only this constructor stores the connection string in strConnection; the other
		/// constructors leave it null.
		/// </summary>
		public OrderMobile(String strConnection) : base(strConnection)
		{
			this.strConnection = strConnection;
		}
		#endregion
				
		#region MetodosPublicos
		
		public void Save(Entidades.Base.OrderMobile BEObj, bool actionDisposeConection = true)
		{
			String SQL;
			SQL = "";
			
			// statusType picks the statement. Any other value, None included, leaves SQL empty,
			// and then nothing is executed.
			if (BEObj.statusType == StatusType.New)
			{
				SQL = @" INSERT INTO tblordermobile (IdPedido,TipoPago,FechaPedido,FechaPago,Total,Cliente,Direccion,Latitud,Longitud,Estado,IdUsuario,IdFecha) VALUES(@IdPedido,@TipoPago,@FechaPedido,@FechaPago,@Total,@Cliente,@Direccion,@Latitud,@Longitud,@Estado,@IdUsuario,@IdFecha) ";				
			}
			else if (BEObj.statusType == StatusType.Changed)
			{
				SQL = @"UPDATE tblordermobile SET  TipoPago = @TipoPago,FechaPedido = @FechaPedido,FechaPago = @FechaPago,Total = @Total,Cliente = @Cliente,Direccion = @Direccion,Latitud = @Latitud,Longitud = @Longitud,Estado = @Estado,IdUsuario = @IdUsuario,IdFecha = @IdFecha WHERE IdPedido = @IdPedido ";								
			}
			else if (BEObj.statusType == StatusType.Delete)
			{
				SQL = @"DELETE FROM tblordermobile WHERE IdPedido = @IdPedido";								
			}

			try
			{
				if (BEObj.statusType != StatusType.None)
				{
					if (SQL != "")
					{
						// All twelve parameters are bound whatever the statement is; DELETE uses
						// only @IdPedido, and the rest stay unused on the command.
						Command = GetQueryCommand(SQL);
                        AddInParameter(Command, "@IdPedido", DbType.Int64, BEObj.IdPedido);
						AddInParameter(Command, "@TipoPago", DbType.String, BEObj.TipoPago);
						AddInParameter(Command, "@FechaPedido", DbType.DateTime, BEObj.FechaPedido);
						AddInParameter(Command, "@FechaPago", DbType.DateTime, BEObj.FechaPago);
						AddInParameter(Command, "@Total", DbType.Decimal, BEObj.Total);
						AddInParameter(Command, "@Cliente", DbType.String, BEObj.Cliente);
						AddInParameter(Command, "@Direccion", DbType.String, BEObj.Direccion);
						AddInParameter(Command, "@Latitud", DbType.Double, BEObj.Latitud);
						AddInParameter(Command, "@Longitud", DbType.Double, BEObj.Longitud);
						AddInParameter(Command, "@Estado", DbType.Int32, BEObj.Estado);
						AddInParameter(Command, "@IdUsuario", DbType.String, BEObj.IdUsuario);
						AddInParameter(Command, "@IdFecha", DbType.DateTime, BEObj.IdFecha);

						Command.ExecuteNonQuery();

						// The reset happens only after ExecuteNonQuery returns, so a failed write
						// leaves the status as it was and a later Save tries the same statement
						// again.
						BEObj.statusType = StatusType.None;
					}
				}
			}
			catch (Exception ex)
			{
				// The DALException carries the caught exception's message and that exception's
				// inner exception.
				throw new DALException(ex.Message, ex.InnerException);
			}
			finally
			{
				// The command is disposed on every path. Pass actionDisposeConection as false to
				// keep the connection open for further calls on the same instance.
				DisposeCommand();
				if (actionDisposeConection)
					DisposeConnection();
			}
		}

		internal Entidades.Base.OrderMobile ReturnMaster(int IdPedido, params Enum[] Relations)
		{
			// The int key widens to long for Search. No relations are loaded when SqlSearch
			// returns null.
			return Search(IdPedido, Relations);
		}
		
		internal List<Entidades.Base.OrderMobile> ReturnChild(IEnumerable<String> Keys, params Enum[] Relations)
		{
			String SQL;
			// KeysArray supplies the list text that follows IN.
			SQL = "SELECT * FROM tblordermobile WHERE IdPedido IN " + KeysArray(Keys);
			
			List<Entidades.Base.OrderMobile> Collection=null;
			
			Collection = SqlList<Entidades.Base.OrderMobile>(SQL);			
			// Relations are handed on only when rows were found and at least one relation was
			// asked for.
			if (Collection.Count > 0 && Relations.Count() > 0) LoadRelations(Collection, Relations);

			return Collection;
		}
		#endregion
		
		#region Metodos Protected
		/// <summary>
		/// Columns are read by position, so any query feeding this must return IdPedido first and
		/// the other eleven columns in the order below; SELECT * relies on the table's own column
		/// order. IdPedido is read without a null check. Every other field keeps its default when
		/// its column is NULL.
		/// </summary>
		protected override T LoadObjects<T>(MySqlDataReader DR)
		{
			Entidades.Base.OrderMobile Ent = new Entidades.Base.OrderMobile();
            Ent.IdPedido = DR.GetInt32(0);
			if (!DR.IsDBNull(1)) Ent.TipoPago = DR.GetString(1);
			if (!DR.IsDBNull(2)) Ent.FechaPedido = DR.GetDateTime(2);
			if (!DR.IsDBNull(3)) Ent.FechaPago = DR.GetDateTime(3);
			if (!DR.IsDBNull(4)) Ent.Total = DR.GetDecimal(4);
            if (!DR.IsDBNull(5)) Ent.Cliente = DR.GetString(5);
            if (!DR.IsDBNull(6)) Ent.Direccion = DR.GetString(6);
            if (!DR.IsDBNull(7)) Ent.Latitud = DR.GetDouble(7);
            if (!DR.IsDBNull(8)) Ent.Longitud = DR.GetDouble(8);
            if (!DR.IsDBNull(9)) Ent.Estado = DR.GetInt32(9);
            if (!DR.IsDBNull(10)) Ent.IdUsuario = DR.GetString(10);
            if (!DR.IsDBNull(11)) Ent.IdFecha = DR.GetDateTime(11);
			return (T)(Object)Ent;
		}
		#endregion
		
		#region Relaciones
		protected void LoadRelations(List<Entidades.Base.OrderMobile> Collection, params Enum[] Relations)
		{
		}
		
		protected void LoadRelations(Entidades.Base.OrderMobile BEObj, params Enum[] Relations)
		{
		}
		#endregion
		
		#region Metodos Heredados
		
		public List<Entidades.Base.OrderMobile> List(string Order, string Conditions, params Enum[] Relations)
		{
		    var sql = "SELECT * FROM tblordermobile ";
			sql += Conditions.Length > 0 ? " WHERE " + Conditions : "";
			// ORDER BY is always appended, so Order must name at least one column. Example: Order
			// "FechaPedido DESC" with Conditions "Estado = 1" gives "SELECT * FROM tblordermobile
			// WHERE Estado = 1 ORDER BY FechaPedido DESC". An empty Conditions drops the WHERE.
			sql = sql + " ORDER BY " + Order;
		    var collecion  = SqlList<Entidades.Base.OrderMobile>(sql);

		    if (collecion.Count > 0 && Relations.Count() > 0) LoadRelations(collecion, Relations);

		    return collecion;
		}
		
		public Entidades.Base.OrderMobile Search(long IdPedido, params Enum[] Relations)
		{
			// The numeric key is concatenated as its digits; for example, 42 gives "... WHERE
			// IdPedido = 42".
			var sql = "SELECT * FROM tblordermobile WHERE IdPedido = " + IdPedido;

            var Ent = SqlSearch<Entidades.Base.OrderMobile>(sql);
			// Unlike List, this calls LoadRelations for any found entity, even when no relations
			// were requested.
			if (Ent != null) LoadRelations(Ent, Relations);

			return Ent;
		}
	
		#endregion
	}
}
