/*
 * Maps rows of tblpaurocobros to and from Entidades.Base.QuasadexCobros. Save turns the entity's
 * statusType into one INSERT, UPDATE or DELETE keyed by IdVenta, binds all thirteen fields and
 * then clears the status. The read methods build SELECT text for the inherited SqlList and
 * SqlSearch. Each returned row becomes an entity in LoadObjects by column position, and found
 * entities are passed on to LoadRelations.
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
	public class QuasadexCobros:DALEntity
	{
		string strConnection; 
		#region Constructores
		public QuasadexCobros() : base() { }
		internal QuasadexCobros(string ConnectionName, object Factory) : base(ConnectionName, Factory) { }
		public QuasadexCobros(object Factory, object Transaction) : base(Factory, Transaction) { }
		/// <summary>
		/// Only this constructor stores the string in strConnection; the other constructors leave
		/// it null.
		/// </summary>
		public QuasadexCobros(String strConnection) : base(strConnection)
		{
			this.strConnection = strConnection;
		}
		#endregion
				
		#region MetodosPublicos
		
		public void Save(Entidades.Base.QuasadexCobros BEObj, bool actionDisposeConection = true)
		{
			String SQL;
			SQL = "";
			
			// statusType picks the statement. None, or any other value, leaves SQL empty, so the
			// guard below skips execution.
			if (BEObj.statusType == StatusType.New)
			{
				// IdVenta is in the column list, so the key value comes from the entity rather
				// than from the database.
				SQL = @" INSERT INTO tblpaurocobros (IdVenta,FechaVenta,MontoVenta,MontoPagado,MontoSaldo,MontoDevuelto,IdVendedor,NombreVendedor,IdCliente,NombreCliente,IdGrupoCliente,Colegio,IdSucursal) VALUES(@IdVenta,@FechaVenta,@MontoVenta,@MontoPagado,@MontoSaldo,@MontoDevuelto,@IdVendedor,@NombreVendedor,@IdCliente,@NombreCliente,@IdGrupoCliente,@Colegio,@IdSucursal) ";				
			}
			else if (BEObj.statusType == StatusType.Changed)
			{
				SQL = @"UPDATE tblpaurocobros SET FechaVenta = @FechaVenta,MontoVenta = @MontoVenta,MontoPagado = @MontoPagado,MontoSaldo = @MontoSaldo,MontoDevuelto = @MontoDevuelto,IdVendedor = @IdVendedor,NombreVendedor = @NombreVendedor,IdCliente = @IdCliente,NombreCliente = @NombreCliente,IdGrupoCliente = @IdGrupoCliente,Colegio = @Colegio,IdSucursal = @IdSucursal WHERE IdVenta = @IdVenta ";								
			}
			else if (BEObj.statusType == StatusType.Delete)
			{
				SQL = @"DELETE FROM tblpaurocobros WHERE IdVenta = @IdVenta";								
			}

			try
			{
				if (BEObj.statusType != StatusType.None)
				{
					if (SQL != "")
					{
						// All thirteen parameters are bound whatever the statement is; DELETE uses
						// only @IdVenta.
						Command = GetQueryCommand(SQL);
						AddInParameter(Command, "@IdVenta",  DbType.Int64, BEObj.IdVenta);
						AddInParameter(Command, "@FechaVenta",  DbType.DateTime, BEObj.FechaVenta);
						// The four amounts are bound as Double, matching the GetDouble reads in
						// LoadObjects.
						AddInParameter(Command, "@MontoVenta",  DbType.Double, BEObj.MontoVenta);
						AddInParameter(Command, "@MontoPagado",  DbType.Double, BEObj.MontoPagado);
						AddInParameter(Command, "@MontoSaldo",  DbType.Double, BEObj.MontoSaldo);
						AddInParameter(Command, "@MontoDevuelto",  DbType.Double, BEObj.MontoDevuelto);
						AddInParameter(Command, "@IdVendedor",  DbType.String, BEObj.IdVendedor);
						AddInParameter(Command, "@NombreVendedor",  DbType.String, BEObj.NombreVendedor);
						AddInParameter(Command, "@IdCliente",  DbType.String, BEObj.IdCliente);
						AddInParameter(Command, "@NombreCliente",  DbType.String, BEObj.NombreCliente);
						AddInParameter(Command, "@IdGrupoCliente",  DbType.String, BEObj.IdGrupoCliente);
						AddInParameter(Command, "@Colegio",  DbType.String, BEObj.Colegio);
						AddInParameter(Command, "@IdSucursal",  DbType.String, BEObj.IdSucursal);


						Command.ExecuteNonQuery();

						// The status is cleared only after a successful execute; on failure it
						// stays as it was for a later Save.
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
				// The command is always disposed. The connection stays open when
				// actionDisposeConection is false, so several saves can share it.
				DisposeCommand();
				if (actionDisposeConection)
					DisposeConnection();
			}
		}

		internal Entidades.Base.QuasadexCobros ReturnMaster(int IdVenta, params Enum[] Relations)
		{
			// The int key widens to long for Search.
			return Search(IdVenta, Relations);
		}
		
		internal List<Entidades.Base.QuasadexCobros> ReturnChild(IEnumerable<String> Keys, params Enum[] Relations)
		{
			String SQL;
			// KeysArray supplies the list text after IN. Relations load only when rows came back
			// and relations were requested.
			SQL = "SELECT * FROM tblpaurocobros WHERE IdVenta IN " + KeysArray(Keys);
			
			List<Entidades.Base.QuasadexCobros> Collection=null;
			
			Collection = SqlList<Entidades.Base.QuasadexCobros>(SQL);			
			if (Collection.Count > 0 && Relations.Count() > 0) LoadRelations(Collection, Relations);

			return Collection;
		}
		#endregion
		
		#region Metodos Protected
		/// <summary>
		/// Fields are read by position from a SELECT *, so they rely on the table's column order
		/// matching these indexes 0 to 12. IdVenta is read without a null check. Every other field
		/// keeps its default when its column is NULL.
		/// </summary>
		protected override T LoadObjects<T>(MySqlDataReader DR)
		{
			Entidades.Base.QuasadexCobros Ent = new Entidades.Base.QuasadexCobros();
            Ent.IdVenta = DR.GetInt64(0);
			if (!DR.IsDBNull(1)) Ent.FechaVenta = DR.GetDateTime(1);
			if (!DR.IsDBNull(2)) Ent.MontoVenta = DR.GetDouble(2);
			if (!DR.IsDBNull(3)) Ent.MontoPagado = DR.GetDouble(3);
			if (!DR.IsDBNull(4)) Ent.MontoSaldo = DR.GetDouble(4);
			if (!DR.IsDBNull(5)) Ent.MontoDevuelto = DR.GetDouble(5);
			if (!DR.IsDBNull(6)) Ent.IdVendedor = DR.GetString(6);
			if (!DR.IsDBNull(7)) Ent.NombreVendedor = DR.GetString(7);
			if (!DR.IsDBNull(8)) Ent.IdCliente = DR.GetString(8);
			if (!DR.IsDBNull(9)) Ent.NombreCliente = DR.GetString(9);
			if (!DR.IsDBNull(10)) Ent.IdGrupoCliente = DR.GetString(10);
			if (!DR.IsDBNull(11)) Ent.Colegio = DR.GetString(11);
			if (!DR.IsDBNull(12)) Ent.IdSucursal = DR.GetString(12);

			return (T)(Object)Ent;
		}
		#endregion
		
		#region Relaciones
		protected void LoadRelations(List<Entidades.Base.QuasadexCobros> Collection, params Enum[] Relations)
		{
		}
		
		protected void LoadRelations(Entidades.Base.QuasadexCobros BEObj, params Enum[] Relations)
		{
		}
		#endregion
		
		#region Metodos Heredados
		
		public List<Entidades.Base.QuasadexCobros> List(string Order, string Conditions, params Enum[] Relations)
		{
		    var sql = "SELECT * FROM tblpaurocobros ";
			sql += Conditions.Length > 0 ? " WHERE " + Conditions : "";
			// ORDER BY is always appended, so Order must name a column. Example: Order
			// "FechaVenta" with Conditions "" gives "SELECT * FROM tblpaurocobros  ORDER BY
			// FechaVenta".
			sql = sql + " ORDER BY " + Order;
		    var collecion  = SqlList<Entidades.Base.QuasadexCobros>(sql);

		    if (collecion.Count > 0 && Relations.Count() > 0) LoadRelations(collecion, Relations);

		    return collecion;
		}
		
		public Entidades.Base.QuasadexCobros Search(long IdVenta, params Enum[] Relations)
		{
			// The key is concatenated as digits; for example, 15 gives "... WHERE IdVenta = 15".
			var sql = "SELECT * FROM tblpaurocobros WHERE IdVenta = " + IdVenta;

            var Ent = SqlSearch<Entidades.Base.QuasadexCobros>(sql);
			// LoadRelations runs for any found entity, even when Relations is empty.
			if (Ent != null) LoadRelations(Ent, Relations);

			return Ent;
		}
	
		#endregion
	}
}
