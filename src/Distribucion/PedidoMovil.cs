/*
 * Reads and writes mobile order rows in the tblpedidosmobil table of a MySQL database, using the
 * command, parameter and listing helpers of the DALEntity base. Save and AnularPedido each run one
 * stored procedure, write the returned IdPedido back into the entity, and release the command and,
 * optionally, the connection. The list and search methods build SELECT text over one fixed column
 * list, which matches the positional mapping in LoadObjects, and then call LoadRelations to fill
 * customer, seller, reason, carrier and detail objects through the sibling data classes. Those
 * sibling classes are built from strConnection, which only the string constructor sets.
 */
using Entidades;
using Entidades.Distribucion;
using System.Data;
using System.Linq;
using System;
using System.Data.Common;
using System.Collections.Generic;
using System.Text;
using MySql.Data.MySqlClient;
using MySql.Data;
using Data.Base;
using MySql.Data.Types;

namespace Data.Distribucion
{
	public class PedidoMovil : DALEntity
	{
		/// <summary>
		/// Connection string used to build the related data classes in LoadRelations. Only the
		/// string constructor assigns it, so the other constructors leave it null.
		/// </summary>
		private string strConnection;

		public PedidoMovil() { }
		internal PedidoMovil(string ConnectionName, object Factory) : base(ConnectionName, Factory) { }
		public PedidoMovil(object Factory, object Transaction) : base(Factory, Transaction) { }

		public PedidoMovil(string strConnection) : base(strConnection)
		{
			this.strConnection = strConnection;
		}

		/// <summary>
		/// Inserts the order through INSERTAR_PEDIDOMOBIL when statusType is New. For Update,
		/// Delete or Unchanged no command runs, and the method only releases the command and, when
		/// actionDisposeConection is true, the connection.
		/// </summary>
		public void Save(Entidades.Distribucion.PedidoMovil BEObj, bool actionDisposeConection = true)
		{
			string storedProcName = "";
			if (BEObj.statusType == Entidades.StatusType.New)
			{
				storedProcName = "INSERTAR_PEDIDOMOBIL";
			}
			else if (BEObj.statusType == Entidades.StatusType.Update)
			{
				storedProcName = " NO USADO";
			}
			else if (BEObj.statusType == Entidades.StatusType.Delete)
			{
				storedProcName = "NO USADO";
			}
			try
			{
				// Only entities in the New state reach the insert.
				if (BEObj.statusType == Entidades.StatusType.New && BEObj.statusType != Entidades.StatusType.Unchanged)
				{

					Command = GetStoredProcCommand(storedProcName, CommandType.StoredProcedure);
					// _IDPEDIDO is InputOutput: the current IdPedido goes in, and the key set by
					// the procedure is read back after execution.
					AddInParameter(Command, "_IDPEDIDO", System.Data.DbType.Int64, BEObj.IdPedido, ParameterDirection.InputOutput);
					AddInParameter(Command, "_NIT", System.Data.DbType.String, BEObj.Nit);
					AddInParameter(Command, "_NOMBRE", System.Data.DbType.String, BEObj.nombre);
					AddInParameter(Command, "_IDUSUARIO", System.Data.DbType.String, BEObj.IdUsuario);
					AddInParameter(Command, "_IDCLIENTE", System.Data.DbType.String, BEObj.IdCliente);
					AddInParameter(Command, "_IDVENDEDOR", System.Data.DbType.String, BEObj.IdVendedor);
					AddInParameter(Command, "_FECHA", System.Data.DbType.DateTime, BEObj.fecha);
					AddInParameter(Command, "_IDENVIO", System.Data.DbType.String, BEObj.IdEnvio);
					AddInParameter(Command, "_DESCRIPCION", System.Data.DbType.String, BEObj.Descripcion);
					AddInParameter(Command, "_IDALMACEN", System.Data.DbType.String, BEObj.IdAlmacen);
					AddInParameter(Command, "_FECENT", System.Data.DbType.DateTime, BEObj.FecEnt);
					AddInParameter(Command, "_IDTIPOVENTA", System.Data.DbType.String, BEObj.IdTipoVenta);
					AddInParameter(Command, "_DESCUENTO", System.Data.DbType.Decimal, BEObj.Descuento);
					AddInParameter(Command, "_ANTICIPO", System.Data.DbType.Decimal, BEObj.Anticipo);
					AddInParameter(Command, "_NRODOC", System.Data.DbType.Int64, BEObj.NroDoc);
					AddInParameter(Command, "_LATITUD", System.Data.DbType.String, BEObj.latitud);
					AddInParameter(Command, "_LONGITUD", System.Data.DbType.String, BEObj.longitud);
					// The state is always sent as 1 for a new order, whatever BEObj holds.
					AddInParameter(Command, "_ESTADO", DbType.Int32, 1);
					AddInParameter(Command, "_IDFACTURA", System.Data.DbType.Int64, BEObj.IdFactura);
					AddInParameter(Command, "_IDDOSIFICACION", System.Data.DbType.Int64, BEObj.IdDosificacion);
					AddInParameter(Command, "_IDMOTIVO", System.Data.DbType.Int64, BEObj.IdMotivo);
					AddInParameter(Command, "_TIPO", System.Data.DbType.Int64, BEObj.tipo);
					AddInParameter(Command, "_TIPONOTA", System.Data.DbType.String, BEObj.IdTipoNota);

					Command.ExecuteNonQuery();

					// Marking the entity Unchanged means a second Save call on the same object
					// runs nothing.
					BEObj.statusType = Entidades.StatusType.Unchanged;
					// The value is converted through its string form. A DBNull or non-numeric
					// value makes Parse throw, and the catch below rewraps that as a DALException.
					BEObj.IdPedido = Int64.Parse(Command.Parameters["_IDPEDIDO"].Value.ToString());

				}
				return;
			}
			catch (Exception ex)
			{
				// Only the message and the caught exception's InnerException are carried into
				// DALException. The caught exception itself is not passed as the inner exception.
				throw new DALException(ex.Message, ex.InnerException);
			}
			finally
			{
				// Runs on success and on failure alike. Passing false for actionDisposeConection
				// leaves the connection open for further calls on the same object.
				DisposeCommand();
				if (actionDisposeConection)
				{
					DisposeConnection();
				}
			}
		}

		/// <summary>
		/// Cancels an order through ANULAR_PEDIDOMOBIL_APP using its IdPedido and MotivoUsuario,
		/// then marks the entity Unchanged and reloads IdPedido from the InputOutput parameter.
		/// Unlike Save, it runs whatever statusType holds. Error wrapping and disposal follow Save.
		/// </summary>
		public void AnularPedido(Entidades.Distribucion.PedidoMovil BEObj, bool actionDisposeConection = true)
		{
			string storedProcName = "ANULAR_PEDIDOMOBIL_APP";

			try
			{

				Command = GetStoredProcCommand(storedProcName, CommandType.StoredProcedure);
				AddInParameter(Command, "_IDPEDIDO", System.Data.DbType.Int64, BEObj.IdPedido, ParameterDirection.InputOutput);
				AddInParameter(Command, "_MOTIVO", System.Data.DbType.String, BEObj.MotivoUsuario);
				Command.ExecuteNonQuery();

                BEObj.statusType = Entidades.StatusType.Unchanged;
                BEObj.IdPedido = Int64.Parse(Command.Parameters["_IDPEDIDO"].Value.ToString());

				return;
			}
			catch(Exception ex)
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

		/// <summary>
		/// Single-key entry point for other data classes; it is Search with the same relations.
		/// </summary>
		internal Entidades.Distribucion.PedidoMovil ReturnMaster(Int64 Id, params System.Enum[] Relations)
		{
			return Search(Id, Relations);
		}

		/// <summary>
		/// The column order here must match the positions LoadObjects reads, from IdPedido at 0 to
		/// IdTipoNota at 27. Adding or reordering a column means changing both places.
		/// </summary>
		const string strCamposSelect = @"  IdPedido,IdSucursal,IdAlmacen,IdVendedor,IdCliente,IdFactura,IdDosificacion,Tipo,Nit,Nombre,fecha,NroDoc,Monto,Anticipo,Descuento,Saldo,Latitud,Longitud,Estado,IdMotivo,IdEnvio,IdEntrega,Descripcion,FecEnt,peso,bulto,volumen,IdTipoNota";
		/// <summary>
		/// Loads every order whose IdPedido is in Keys with one IN query, then resolves the
		/// requested relations for the whole batch.
		/// </summary>
		internal List<Entidades.Distribucion.PedidoMovil> ReturnChild(System.Collections.Generic.IEnumerable<Int64> Keys, params System.Enum[] Relations)
        {

            // SELECT * is mapped by position in LoadObjects, so this relies on the table's column
            // order matching strCamposSelect.
            string strSQL = "SELECT * FROM tblpedidosmobil WHERE IdPedido IN " + KeysArray(Keys);
            System.Collections.Generic.List<Entidades.Distribucion.PedidoMovil> lst = null;
            lst = SqlList<Entidades.Distribucion.PedidoMovil>(strSQL);
            if (lst.Count > 0 && Relations.Count() > 0)
            {
                LoadRelations(lst, Relations);
            }
            return lst;

        }
        /// <summary>
        /// Builds one PedidoMovil from the current reader row by column index. IdPedido at 0 is
        /// read without a null check, and every other column keeps the entity's default when NULL.
        /// The cast through object lets the generic override return the concrete type.
        /// </summary>
        protected override T LoadObjects<T>(MySql.Data.MySqlClient.MySqlDataReader DR)
		{
			Entidades.Distribucion.PedidoMovil BEPedidoMovil = new Entidades.Distribucion.PedidoMovil();
			BEPedidoMovil.IdPedido = DR.GetInt64(0);
			if (!DR.IsDBNull(1)) { BEPedidoMovil.IdSucursal = DR.GetString(1); }
			if (!DR.IsDBNull(2)) { BEPedidoMovil.IdAlmacen = DR.GetString(2); }
			if (!DR.IsDBNull(3)) { BEPedidoMovil.IdVendedor = DR.GetString(3); }
			if (!DR.IsDBNull(4)) { BEPedidoMovil.IdCliente = DR.GetString(4); }
			if (!DR.IsDBNull(5)) { BEPedidoMovil.IdFactura = DR.GetInt64(5); }
			if (!DR.IsDBNull(6)) { BEPedidoMovil.IdDosificacion = DR.GetInt64(6); }
			if (!DR.IsDBNull(7)) { BEPedidoMovil.tipo = DR.GetInt32(7); }
			if (!DR.IsDBNull(8)) { BEPedidoMovil.Nit = DR.GetString(8); }
			if (!DR.IsDBNull(9)) { BEPedidoMovil.nombre = DR.GetString(9); }
			if (!DR.IsDBNull(10)) { BEPedidoMovil.fecha = DR.GetDateTime(10); }
			if (!DR.IsDBNull(11)) { BEPedidoMovil.NroDoc = DR.GetInt32(11); }
			if (!DR.IsDBNull(12)) { BEPedidoMovil.Monto = DR.GetDecimal(12); }
			if (!DR.IsDBNull(13)) { BEPedidoMovil.Anticipo = DR.GetDecimal(13); }
			if (!DR.IsDBNull(14)) { BEPedidoMovil.Descuento = DR.GetDecimal(14); }
			if (!DR.IsDBNull(15)) { BEPedidoMovil.Saldo = DR.GetDecimal(15); }
			if (!DR.IsDBNull(16)) { BEPedidoMovil.latitud = DR.GetString(16); }
			if (!DR.IsDBNull(17)) { BEPedidoMovil.longitud = DR.GetString(17); }
			if (!DR.IsDBNull(18)) { BEPedidoMovil.estado = DR.GetInt32(18); }
			if (!DR.IsDBNull(19)) { BEPedidoMovil.IdMotivo = DR.GetInt32(19); }
			if (!DR.IsDBNull(20)) { BEPedidoMovil.IdEnvio = DR.GetString(20); }
			if (!DR.IsDBNull(21)) { BEPedidoMovil.IdEntrega = DR.GetString(21); }
			if (!DR.IsDBNull(22)) { BEPedidoMovil.Descripcion = DR.GetString(22); }
			if (!DR.IsDBNull(23)) { BEPedidoMovil.FecEnt = DR.GetDateTime(23); }
			if (!DR.IsDBNull(24)) { BEPedidoMovil.Peso = DR.GetDecimal(24); }
			if (!DR.IsDBNull(25)) { BEPedidoMovil.Bulto = DR.GetDecimal(25); }
			// Volumen is read as a double while peso and bulto are read as decimals, so its column
			// must support GetDouble.
			if (!DR.IsDBNull(26)) { BEPedidoMovil.Volumen = DR.GetDouble(26); }
			if (!DR.IsDBNull(27)) { BEPedidoMovil.IdTipoNota = DR.GetString(27); }
			return (T)(object)BEPedidoMovil;
		}
		/// <summary>
		/// Batch loader. For each requested relation it collects the distinct keys from the whole
		/// list and fetches the related rows in one ReturnChild call. Afterwards it attaches them
		/// to each order in memory. Relations is passed on to the child classes so they can load
		/// their own nested relations.
		/// </summary>
		protected void LoadRelations(System.Collections.Generic.List<Entidades.Distribucion.PedidoMovil> Collection, params System.Enum[] Relations)
		{
			List<Entidades.Base.Clientes> lstClientes = null;
			List<Entidades.Distribucion.DetPedidoMovil> lstDetPedidoMovil = null;
			List<Entidades.Distribucion.VendedorDistribucion> lstVendedores = null;
			List<Entidades.Distribucion.Motivo> lstMotivos = null;
			List<Entidades.Distribucion.Transportista> lstTransportistas = null;
			IEnumerable<Int64> keysLong = null;
			IEnumerable<string> keysString = null;

			foreach (Enum relation in Relations)
			{
				if (relation.Equals(Entidades.Distribucion.relPedidoMovil.Cliente))
				{
					Data.Base.Clientes dalClientes = new Data.Base.Clientes(strConnection);
					// Example: orders with IdCliente "A", "A" and "B" give the keys {"A","B"}, so
					// one query loads both customers.
					keysString = Collection.Select(BEObject => BEObject.IdCliente).Distinct();
					lstClientes = dalClientes.ReturnChild(keysString, Relations);
				}
				if (relation.Equals(Entidades.Distribucion.relPedidoMovil.Vendedor))
				{
					VendedorDistribucion dalVendedor = new VendedorDistribucion(strConnection);
					keysString = Collection.Select(BEObject => BEObject.IdVendedor).Distinct();
					lstVendedores = dalVendedor.ReturnChild(keysString, Relations);
				}
				if (relation.Equals(Entidades.Distribucion.relPedidoMovil.Motivo))
				{
					Motivo dalMotivo = new Motivo(strConnection);
					// keysLong is shared with the DetPedidoMovil branch. Each branch assigns it
					// right before use, so the order of the relations does not matter.
					keysLong = Collection.Select(BEObject => BEObject.IdMotivo).Distinct();
					lstMotivos = dalMotivo.ReturnChild(keysLong, Relations);
				}
				if (relation.Equals(Entidades.Distribucion.relPedidoMovil.Transportista))
				{
					Transportista dalTransportista = new Transportista(strConnection);
					keysString = Collection.Select(BEObject => BEObject.IdEnvio).Distinct();
					lstTransportistas = dalTransportista.ReturnChild(keysString, Relations);
				}
				if (relation.Equals(Entidades.Distribucion.relPedidoMovil.DetPedidoMovil))
				{
					DetPedidoMovil dalDetPedidoMovil = new DetPedidoMovil(strConnection);
					keysLong = Collection.Select(BEObject => BEObject.IdPedido).Distinct();
					lstDetPedidoMovil = dalDetPedidoMovil.ReturnChild(keysLong, Relations);
				}
			}

			// A list left null means that relation was not requested, so the matching property on
			// each order is left untouched. A requested relation with no matching row sets the
			// property to null through FirstOrDefault.
			if (Relations.Count() > 0)
			{
				foreach (Entidades.Distribucion.PedidoMovil BEPedidoMovil in Collection)
				{
					if (lstClientes != null)
					{
						BEPedidoMovil.Cliente = lstClientes.Where(BEObject => BEObject.IdCliente == BEPedidoMovil.IdCliente).FirstOrDefault();
					}
					if (lstDetPedidoMovil != null)
					{
						// Each order gets a new list of the details whose IdPedido equals its own;
						// the list is empty when none match.
						BEPedidoMovil.collectionDetPedidosMobil = lstDetPedidoMovil.Where(BEObject => BEObject.IdPedido == BEPedidoMovil.IdPedido).ToList();
					}
					if (lstVendedores != null)
					{
						BEPedidoMovil.Vendedor = lstVendedores.Where(BEObject => BEObject.idVendedor == BEPedidoMovil.IdVendedor).FirstOrDefault();
					}
					if (lstMotivos != null)
					{
						BEPedidoMovil.Motivo = lstMotivos.Where(BEObject => BEObject.IdMotivo == BEPedidoMovil.IdMotivo).FirstOrDefault();
					}
					if (lstTransportistas != null)
					{
						// The carrier is matched on IdEnvio, the same field whose distinct values
						// were used as keys above.
						BEPedidoMovil.Transportista = lstTransportistas.Where(BEObject => BEObject.IdTransportista == BEPedidoMovil.IdEnvio).FirstOrDefault();
					}
				}
			}
		}

		/// <summary>
		/// Single-object loader used by Search. It resolves only the Cliente and DetPedidoMovil
		/// relations, each with its own query, and ignores any other relation value.
		/// </summary>
		protected void LoadRelations(Entidades.Distribucion.PedidoMovil BEObj, params System.Enum[] Relations)
		{
			Data.Base.Clientes dalClientes;
			DetPedidoMovil dalDetPedidoMovil;

			foreach (Enum relation in Relations)
			{
				if (relation.Equals(Entidades.Distribucion.relPedidoMovil.Cliente))
				{
					dalClientes = new Data.Base.Clientes(strConnection);
					BEObj.Cliente = dalClientes.ReturnMaster(BEObj.IdCliente, Relations);
				}
				// A one-element key list, so the batched DetPedidoMovil.ReturnChild can serve a
				// single order.
				List<Int64> keys = new List<Int64>() { BEObj.IdPedido };
				if (relation.Equals(Entidades.Distribucion.relPedidoMovil.DetPedidoMovil))
				{
					dalDetPedidoMovil = new DetPedidoMovil(strConnection);
					BEObj.collectionDetPedidosMobil = dalDetPedidoMovil.ReturnChild(keys, Relations);
				}
			}
		}

		/// <summary>
		/// Order and Conditions are placed verbatim in the SQL, so they must be valid SQL
		/// fragments. An empty Conditions omits WHERE, a null one throws on Length, and an empty
		/// Order leaves ORDER BY without a column.
		/// </summary>
		public System.Collections.Generic.List<Entidades.Distribucion.PedidoMovil> List(string Order, string Conditions, params System.Enum[] Relations)
		{
			string strSQL = "SELECT " + strCamposSelect + " FROM tblpedidosmobil ";

			strSQL += Conditions.Length > 0 ? " WHERE " + Conditions : "";
			strSQL += " ORDER BY " + Order;

			List<Entidades.Distribucion.PedidoMovil> lst = null;
			lst = SqlList<Entidades.Distribucion.PedidoMovil>(strSQL);
			if (lst.Count > 0 && Relations.Count() > 0)
			{
				LoadRelations(lst, Relations);
			}
			return lst;
		}

		/// <summary>
		/// Returns orders with Estado 32 whose IdEnvio equals Par3, escaped and quoted. A null Par3
		/// matches only rows whose IdEnvio is the empty string.
		/// </summary>
		public System.Collections.Generic.List<Entidades.Distribucion.PedidoMovil> ListByTransportista(Entidades.Base.ParametroMobil objParMovil, params System.Enum[] Relations)
		{
			string strSQL = "SELECT " + strCamposSelect + "  FROM tblpedidosmobil where Estado = 32 and IdEnvio = '" + MySqlHelper.EscapeString(objParMovil.Par3 ?? "") + "'";

		
			List<Entidades.Distribucion.PedidoMovil> lst = null;
			lst = SqlList<Entidades.Distribucion.PedidoMovil>(strSQL);
			if (lst.Count > 0 && Relations.Count() > 0)
			{
				LoadRelations(lst, Relations);
			}
			return lst;
		}

		/// <summary>
		/// Turns a comma-separated string into a quoted, escaped SQL list. For example, "1, '2'"
		/// splits into "1" and " '2'"; trimming spaces and quote marks gives 1 and 2, and the
		/// result is '1','2'. Null or empty input yields '', so the IN list matches only empty
		/// values.
		/// </summary>
		private static string QuotedList(string values)
		{
			return string.Join(",", (values ?? "").Split(',')
				.Select(v => v.Trim().Trim('\'', '"'))
				.Select(v => "'" + MySqlHelper.EscapeString(v) + "'"));
		}

		/// <summary>
		/// vendedor and estado are comma-separated lists matched with IN on IdVendedor and Estado.
		/// The dates are joined with fixed times, so a value D becomes the range 'D 00:00' to 'D
		/// 23:59', inclusive under BETWEEN.
		/// </summary>
		public System.Collections.Generic.List<Entidades.Distribucion.PedidoMovil> ListByMap(string vendedor,string estado, string fechaInicio, string fechaFin, params System.Enum[] Relations)
        {
            string strSQL = "SELECT  " + strCamposSelect + " FROM tblpedidosmobil where Estado in (" + QuotedList(estado) + ") " +

                            " and IdVendedor in (" + QuotedList(vendedor) + ") and fecha between '" + MySqlHelper.EscapeString(fechaInicio ?? "") + " 00:00' and '" + MySqlHelper.EscapeString(fechaFin ?? "") + " 23:59'";
		
			List<Entidades.Distribucion.PedidoMovil> lst = null;
			lst = SqlList<Entidades.Distribucion.PedidoMovil>(strSQL);
			if (lst.Count > 0 && Relations.Count() > 0)
			{
				LoadRelations(lst, Relations);
			}
			return lst;
		}

        /// <summary>
        /// Uses the same date range as ListByMap, but is limited to Estado 2 and covers all
        /// sellers.
        /// </summary>
        public System.Collections.Generic.List<Entidades.Distribucion.PedidoMovil> ListByMapAnalitico(string fechaInicio, string fechaFin, params System.Enum[] Relations)
        {
            string strSQL = "SELECT  " + strCamposSelect + " FROM tblpedidosmobil where  estado = 2 " +

                             "and fecha between '" + MySqlHelper.EscapeString(fechaInicio ?? "") + " 00:00' and '" + MySqlHelper.EscapeString(fechaFin ?? "") + " 23:59'";
		
			List<Entidades.Distribucion.PedidoMovil> lst = null;
			lst = SqlList<Entidades.Distribucion.PedidoMovil>(strSQL);
			if (lst.Count > 0 && Relations.Count() > 0)
			{
				LoadRelations(lst, Relations);
			}
			return lst;
		}


		/// <summary>
		/// Same as ListByMap, except that the vendedor list is matched against IdEnvio instead of
		/// IdVendedor.
		/// </summary>
		public System.Collections.Generic.List<Entidades.Distribucion.PedidoMovil> ListByMapTransportista(string vendedor, string estado, string fechaInicio, string fechaFin, params System.Enum[] Relations)
		{
            string strSQL = "SELECT  " + strCamposSelect + " FROM tblpedidosmobil where Estado in (" + QuotedList(estado) + ") " +

                            " and IdEnvio in (" + QuotedList(vendedor) + ") and fecha between '" + MySqlHelper.EscapeString(fechaInicio ?? "") + " 00:00' and '" + MySqlHelper.EscapeString(fechaFin ?? "") + " 23:59'";
			
			List<Entidades.Distribucion.PedidoMovil> lst = null;
			lst = SqlList<Entidades.Distribucion.PedidoMovil>(strSQL);
			if (lst.Count > 0 && Relations.Count() > 0)
			{
				LoadRelations(lst, Relations);
			}
			return lst;
		}


		/// <summary>
		/// Id is a long, so appending it to the SQL text adds only digits and possibly a minus
		/// sign. Returns null when no row matches, and relations are loaded only for an order that
		/// was found.
		/// </summary>
		public Entidades.Distribucion.PedidoMovil Search(long Id, params System.Enum[] Relations)
		{
			string strSQL = "SELECT " + strCamposSelect + " FROM tblpedidosmobil WHERE IdPedido= " + Id;
			Entidades.Distribucion.PedidoMovil BEPedidoMovil = null;
			BEPedidoMovil = SqlSearch<Entidades.Distribucion.PedidoMovil>(strSQL);

			if (BEPedidoMovil != null)
			{
				LoadRelations(BEPedidoMovil, Relations);
			}
			return BEPedidoMovil;
		}


	}
}
