/*
 * Maps rows of tblparametromobil to and from Entidades.Base.ParametroMobil. Save chooses a
 * statement from statusType and runs exactly one of two binding branches: a full INSERT for new
 * rows, or a narrow statement keyed by IdCodigo for changes and deletes. The lookup methods build
 * SELECT text by key, key list, imei or idvendedor and pass it to the inherited SqlList or
 * SqlSearch. LoadObjects then turns each returned row into an entity by column position. Lookups
 * that find an entity pass it to LoadRelations.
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
	public class ParametroMobil:DALEntity
	{
		string strConnection; 
		#region Constructores
		public ParametroMobil() : base() { }
		internal ParametroMobil(string ConnectionName, object Factory) : base(ConnectionName, Factory) { }
		public ParametroMobil(object Factory, object Transaction) : base(Factory, Transaction) { }
		/// <summary>
		/// Only this constructor keeps the string in strConnection; the other constructors leave it
		/// null.
		/// </summary>
		public ParametroMobil(String strConnection) : base(strConnection)
		{
			this.strConnection = strConnection;
		}
		#endregion
				
		#region MetodosPublicos
		
		public void Save(Entidades.Base.ParametroMobil BEObj, bool actionDisposeConection = true)
		{
			String SQL;
			SQL = "";
			
			if (BEObj.statusType == StatusType.New)
			{
				// The INSERT lists fourteen columns; IdZona and IdNotificacion are not written by
				// it.
				SQL = @"INSERT INTO tblparametromobil (IdCodigo,Imei,IdAlmacenP,IdAlmacenV,IdVendedor,IdUsuario,IdDosificacion,IdFactura,Estado,Par1,Par2,Par3,Par4,Par5)VALUES(@IdCodigo,@Imei,@IdAlmacenP,@IdAlmacenV,@IdVendedor,@IdUsuario,@IdDosificacion,@IdFactura,@Estado,@Par1,@Par2,@Par3,@Par4,@Par5) ";				
			}
			else if (BEObj.statusType == StatusType.Changed)
			{
				// A change writes only IdNotificacion, and every other column keeps its stored
				// value.
				SQL = @"UPDATE tblparametromobil SET IdNotificacion = @IdNotificacion   WHERE IdCodigo = @IdCodigo ";				
			}
			else if (BEObj.statusType == StatusType.Delete)
			{
				SQL = @"DELETE FROM tblparametromobil WHERE IdCodigo = @IdCodigo";				
			}
			
			try
			{
				if (BEObj.statusType != StatusType.None)
				{
					// New rows bind every insert field here before executing.
					if (BEObj.statusType == StatusType.New)
					{
						Command = GetQueryCommand(SQL);
                        AddInParameter(Command, "@IdCodigo", DbType.Int64, BEObj.IdCodigo);
						AddInParameter(Command, "@Imei", DbType.String, BEObj.Imei);
						AddInParameter(Command, "@IdAlmacenP", DbType.String, BEObj.IdAlmacenP);
						AddInParameter(Command, "@IdAlmacenV", DbType.String, BEObj.IdAlmacenV);
						AddInParameter(Command, "@IdVendedor", DbType.String, BEObj.IdVendedor);
						AddInParameter(Command, "@IdUsuario", DbType.String, BEObj.IdUsuario);
						AddInParameter(Command, "@IdDosificacion", DbType.Int64, BEObj.IdDosificacion);
						AddInParameter(Command, "@IdFactura", DbType.Int64, BEObj.IdFactura);
						AddInParameter(Command, "@Estado", DbType.Int64, BEObj.Estado);
						AddInParameter(Command, "@Par1", DbType.String, BEObj.Par1);
						AddInParameter(Command, "@Par2", DbType.String, BEObj.Par2);
						AddInParameter(Command, "@Par3", DbType.String, BEObj.Par3);
						AddInParameter(Command, "@Par4", DbType.String, BEObj.Par4);
						AddInParameter(Command, "@Par5", DbType.String, BEObj.Par5);
						AddInParameter(Command, "@IdNotificacion", DbType.String,BEObj.IdNotificacion);

						Command.ExecuteNonQuery();

						// Setting None here makes the Changed/Delete check below false, so a new
						// object runs exactly one statement.
						BEObj.statusType = StatusType.None;
					}
					// Changes and deletes share the same two bindings; DELETE reads only
					// @IdCodigo.
					if (BEObj.statusType == StatusType.Changed || BEObj.statusType == StatusType.Delete)
					{

					    Command = GetQueryCommand(SQL);
					    AddInParameter(Command, "@IdCodigo", DbType.Int64, BEObj.IdCodigo);
					    AddInParameter(Command, "@IdNotificacion", DbType.String, BEObj.IdNotificacion);

					    Command.ExecuteNonQuery();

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
				// The command is always disposed. The connection is closed only when
				// actionDisposeConection is true, so a caller can run several saves on one
				// connection by passing false until the last one.
				DisposeCommand();
				if (actionDisposeConection)
					DisposeConnection();
			}
		}

		internal Entidades.Base.ParametroMobil ReturnMaster(long IdCodigo, params Enum[] Relations)
		{
			return Search(IdCodigo, Relations);
		}
		
		internal List<Entidades.Base.ParametroMobil> ReturnChild(IEnumerable<String> Keys, params Enum[] Relations)
		{
			String SQL;
			// KeysArray supplies the list text that follows IN. Relations are loaded only when
			// rows came back and relations were requested.
			SQL = "SELECT * FROM tblparametromobil WHERE IdCodigo IN " + KeysArray(Keys);
			
			List<Entidades.Base.ParametroMobil> Collection=null;
			
			Collection = SqlList<Entidades.Base.ParametroMobil>(SQL);			
			if (Collection.Count > 0 && Relations.Count() > 0) LoadRelations(Collection, Relations);

			return Collection;
		}
		#endregion
		
		#region Metodos Protected
		/// <summary>
		/// Reads by position: index 14 is IdZona and 15 is IdNotificacion, matching the explicit
		/// column lists in List, searchAllofDefault and searchByIdVendedor. Search and ReturnChild
		/// use SELECT * and so depend on the table having that same column order. IdCodigo is read
		/// without a null check.
		/// </summary>
		protected override T LoadObjects<T>(MySqlDataReader DR)
		{
			Entidades.Base.ParametroMobil Ent = new Entidades.Base.ParametroMobil();
            Ent.IdCodigo = DR.GetInt64(0);
			if (!DR.IsDBNull(1)) Ent.Imei = DR.GetString(1);
			if (!DR.IsDBNull(2)) Ent.IdAlmacenP = DR.GetString(2);
			if (!DR.IsDBNull(3)) Ent.IdAlmacenV = DR.GetString(3);
			if (!DR.IsDBNull(4)) Ent.IdVendedor = DR.GetString(4);
			if (!DR.IsDBNull(5)) Ent.IdUsuario = DR.GetString(5);
			if (!DR.IsDBNull(6)) Ent.IdDosificacion = DR.GetInt64(6);
			if (!DR.IsDBNull(7)) Ent.IdFactura = DR.GetInt64(7);
			if (!DR.IsDBNull(8)) Ent.Estado = DR.GetInt64(8);
			if (!DR.IsDBNull(9)) Ent.Par1 = DR.GetString(9);
			if (!DR.IsDBNull(10)) Ent.Par2 = DR.GetString(10);
			if (!DR.IsDBNull(11)) Ent.Par3 = DR.GetString(11);
			if (!DR.IsDBNull(12)) Ent.Par4 = DR.GetString(12);
            if (!DR.IsDBNull(13)) Ent.Par5 = DR.GetString(13);
            if (!DR.IsDBNull(14)) Ent.IdZona = DR.GetInt32(14);
            if (!DR.IsDBNull(15)) Ent.IdNotificacion = DR.GetString(15);
			return (T)(Object)Ent;
		}
		#endregion
		
		#region Relaciones
		protected void LoadRelations(List<Entidades.Base.ParametroMobil> Collection, params Enum[] Relations)
		{
		}
		
		protected void LoadRelations(Entidades.Base.ParametroMobil BEObj, params Enum[] Relations)
		{
		}
		#endregion
		
		#region Metodos Heredados
		
		public List<Entidades.Base.ParametroMobil> List(string Order, string Conditions, params Enum[] Relations)
		{
			// The columns are named explicitly so their order matches the indexes 0 to 15 that
			// LoadObjects reads.
			var sql = "SELECT idcodigo, imei, idalmacenp, idalmacenv, idvendedor, idusuario, iddosificacion, idfactura, estado, par1, par2, par3, par4, par5, idzona, IdNotificacion FROM tblparametromobil ";
			sql += Conditions.Length > 0 ? " WHERE " + Conditions : "";
			// ORDER BY is always appended, so Order must not be empty. Example: Order "IdCodigo"
			// with Conditions "Estado = 1" gives "... FROM tblparametromobil  WHERE Estado = 1
			// ORDER BY IdCodigo".
			sql = sql + " ORDER BY " + Order;
            var collecion = SqlList<Entidades.Base.ParametroMobil>(sql);

            if (collecion.Count > 0 && Relations.Count() > 0) LoadRelations(collecion, Relations);

            return collecion;
        
		}
		
		public Entidades.Base.ParametroMobil Search(long IdCodigo, params Enum[] Relations)
		{
			// The key is concatenated as digits; for example, 7 gives "... WHERE IdCodigo = 7".
			var sql = "SELECT * FROM tblparametromobil WHERE IdCodigo = " + IdCodigo;

            var Ent = SqlSearch<Entidades.Base.ParametroMobil>(sql);
			if (Ent != null) LoadRelations(Ent, Relations);

			return Ent;
		
		}

		public Entidades.Base.ParametroMobil searchAllofDefault(string id, params Enum[] Relations)
        {
            // id is escaped and wrapped in single quotes. A null id becomes an empty string, so
            // the query then looks for rows whose imei is empty. Example: id "12345" gives "...
            // where imei ='12345'".
            var sql = "SELECT idcodigo, imei, idalmacenp, idalmacenv, idvendedor, idusuario, iddosificacion, idfactura, estado, par1, par2, par3, par4, par5, idzona,IdNotificacion FROM tblparametromobil where imei =" + "'"+ MySqlHelper.EscapeString(id ?? "") + "'";

            var Ent = SqlSearch<Entidades.Base.ParametroMobil>(sql);
            if (Ent != null) LoadRelations(Ent, Relations);
            return Ent;
        }

        public Entidades.Base.ParametroMobil searchByIdVendedor(string Conditions, params Enum[] Relations)
        {
            // Conditions is used as a single idvendedor value, escaped and quoted, not as a WHERE
            // clause.
            var sql = "SELECT idcodigo, imei, idalmacenp, idalmacenv, idvendedor, idusuario, iddosificacion, idfactura, estado, par1,par2,par3, par4, par5, idzona,IdNotificacion FROM tblparametromobil where idvendedor = '" + MySqlHelper.EscapeString(Conditions ?? "") + "'";
            Entidades.Base.ParametroMobil Ent = new Entidades.Base.ParametroMobil();
            // This replaces the new instance created above with SqlSearch's result, so the null
            // check below decides whether relations load and what the caller receives.
            Ent =  SqlSearch<Entidades.Base.ParametroMobil>(sql);

            if (Ent != null) LoadRelations(Ent, Relations);

            return Ent;
        }
        #endregion
    }
}
