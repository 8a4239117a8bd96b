/*
 * Reads carrier rows from tbltransportistas and inserts new ones, using the DALEntity helpers for
 * commands and listing. Every query selects the same six columns in a fixed order, which
 * LoadObjects maps by position. PedidoMovil calls ReturnChild to fetch the carriers for many
 * orders at once. Both LoadRelations overloads have empty bodies, so relations passed to any query
 * here load nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Entidades;
using Entidades.Distribucion;
using System.Data.Common;
using MySql.Data.Types;
using MySql.Data.MySqlClient;
using MySql.Data;
using System.Data;
using Data.Base;

namespace Data.Distribucion
{
	public class Transportista : DALEntity
	{
        private string strConnection;

		public Transportista() { }
		internal Transportista(string ConnectionName, object Factory) : base(ConnectionName, Factory) { }
		public Transportista(object Factory, object Transaction) : base(Factory, Transaction) { }

        public Transportista(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }

		/// <summary>
		/// Inserts a carrier built from a VendedorDistribucion object, copying idVendedor into
		/// IdTransportista, but only when statusType is New. It then marks the object Unchanged, so
		/// repeating the call does nothing. Values are sent as named parameters, and disposal and
		/// error wrapping work as in PedidoMovil.Save.
		/// </summary>
		public void Save(Entidades.Distribucion.VendedorDistribucion BEObj, bool actionDisposeConection = true)
		{
			try
			{
				if (BEObj.statusType == Entidades.StatusType.New && BEObj.statusType != Entidades.StatusType.Unchanged)
				{
					Command = GetQueryCommand(" INSERT INTO tbltransportistas (IdTransportista,Nombre,Direccion,Telefono,Referencia) VALUES(@IdTransportista,@Nombre,@Direccion,@Telefono,@Referencia) ");
					AddInParameter(Command, "@IdTransportista", DbType.String, BEObj.idVendedor);
					AddInParameter(Command, "@Nombre", DbType.String, BEObj.nombre);
					AddInParameter(Command, "@Direccion", DbType.String, BEObj.direccion);
					AddInParameter(Command, "@Telefono", DbType.String, BEObj.telefono);
					AddInParameter(Command, "@Referencia", DbType.String, BEObj.referencia);
					Command.ExecuteNonQuery();
					BEObj.statusType = Entidades.StatusType.Unchanged;
				}
				return;
			}
			catch (Exception ex)
			{
				throw new DALException(ex.Message, ex.InnerException);
			}
			finally
			{
				DisposeCommand();
				if (actionDisposeConection)
				{
					DisposeConnection();
				}
			}
		}

		internal Entidades.Distribucion.Transportista ReturnMaster(string IdTransportista, params System.Enum[] Relations)
		{
			return Search(IdTransportista, Relations);
		}

		/// <summary>
		/// Uses one IN query for all Keys. The returned list has entries only for keys that have a
		/// row, so callers matching by key get null for the rest.
		/// </summary>
		internal List<Entidades.Distribucion.Transportista> ReturnChild(System.Collections.Generic.IEnumerable<string> Keys, params System.Enum[] Relations)
		{
			string strSQL = "SELECT IdTransportista,Nombre,Direccion,Telefono,Referencia,Estado" +
				" FROM tbltransportistas WHERE IdTransportista IN " + KeysArray(Keys);
			List<Entidades.Distribucion.Transportista> lst = null;
			lst = SqlList<Entidades.Distribucion.Transportista>(strSQL);
			if (lst.Count > 0 && Relations.Count() > 0)
			{
				LoadRelations(lst, Relations);
			}
			return lst;
		}

		/// <summary>
		/// IdTransportista at position 0 is read without a null check. Columns 1 to 5 keep their
		/// defaults when NULL. The column order must match the SELECT lists in ReturnChild,
		/// ListByTransportista and Search.
		/// </summary>
		protected override T LoadObjects<T>(MySql.Data.MySqlClient.MySqlDataReader DR)
		{
			Entidades.Distribucion.Transportista BETransportista = new Entidades.Distribucion.Transportista();
			BETransportista.IdTransportista = DR.GetString(0);
			if (!DR.IsDBNull(1)) { BETransportista.Nombre = DR.GetString(1); }
			if (!DR.IsDBNull(2)) { BETransportista.Direccion = DR.GetString(2); }
			if (!DR.IsDBNull(3)) { BETransportista.Telefono = DR.GetString(3); }
			if (!DR.IsDBNull(4)) { BETransportista.Referencia = DR.GetString(4); }
			if (!DR.IsDBNull(5)) { BETransportista.Estado = DR.GetInt32(5); }
			return (T)(object)BETransportista;
		}
		protected void LoadRelations(System.Collections.Generic.List<Entidades.Distribucion.Transportista> Collection, params System.Enum[] Relations)
		{
		}

		protected void LoadRelations(Entidades.Distribucion.Transportista BEObj, params System.Enum[] Relations)
		{
		}

		/// <summary>
		/// Returns every carrier whose estado is 1, with no other filter and no ordering.
		/// </summary>
		public List<Entidades.Distribucion.Transportista> ListByTransportista(params System.Enum[] Relations)
		{
			string strSQL = "SELECT IdTransportista,Nombre,Direccion,Telefono,Referencia,Estado" +
			" FROM tbltransportistas where estado =1 ";
			List<Entidades.Distribucion.Transportista> lst = null;
			lst = SqlList<Entidades.Distribucion.Transportista>(strSQL);
			if (lst.Count > 0 && Relations.Count() > 0)
			{
				LoadRelations(lst, Relations);
			}
			return lst;
		}

		/// <summary>
		/// The id is escaped and quoted, and null is treated as the empty string. Returns null when
		/// no row matches; otherwise the relation hook runs, which does nothing here.
		/// </summary>
		public Entidades.Distribucion.Transportista Search(string IdTransportista, params System.Enum[] Relations)
		{
			string strSQL = "SELECT IdTransportista,Nombre,Direccion,Telefono,Referencia,Estado" +
				" FROM tbltransportistas WHERE IdTransportista = '" + MySqlHelper.EscapeString(IdTransportista ?? "") + "'";
			Entidades.Distribucion.Transportista BETransportista = null;
			BETransportista = SqlSearch<Entidades.Distribucion.Transportista>(strSQL);
			if (BETransportista != null)
			{
				LoadRelations(BETransportista, Relations);
			}
			return BETransportista;
		}


    }
}
