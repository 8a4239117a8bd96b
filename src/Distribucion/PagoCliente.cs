using System;
using System.Data.Common;
using Entidades;
using Entidades.Distribucion;
using MySql.Data.MySqlClient;
using System.Data;
using System.Collections.Generic;
using System.Linq;
namespace Data.Distribucion
{
/// <summary>
/// Data access for tblpagocliente. New payments are inserted through a stored procedure that
/// assigns IdPago, while updates and deletes use plain SQL keyed by IdPago.
/// </summary>
public class PagoCliente : DALEntity
{
	 private string strConnection;
	 
	public PagoCliente()
	{
		
	}

	internal PagoCliente(string ConnectionName, object Factory)
		: base(ConnectionName, Factory)
	{
	}
	 

	public PagoCliente(object Factory, object Transaction)
		: base(Factory, Transaction)
	{

	}
	 
	 public PagoCliente(string strConnection) : base(strConnection)
	{
		this.strConnection = strConnection;
	}




	#region "Metodos primordiales"
	/// <summary>
	/// Metodo que guarda un objeto invocado.
	/// </summary>
	/// <param name="BEObj">objeto que contiene los atributos de la tabla tblpagocliente</param>
	public void Save(Entidades.Distribucion.PagoCliente BEObj, bool actionDisposeConection = true)
	{



		string strSQL = "";

		// strSQL holds a procedure name for New and SQL text otherwise. The try block tests the
		// status again to choose the command type.
		if (BEObj.statusType == StatusType.New)
		{
			 
			strSQL = " INSERTAR_PAGOPENDIENTEMOVIL";

		}
		else if (BEObj.statusType == StatusType.Modified)
		{
			 
			strSQL = "UPDATE tblpagocliente SET  IdCodigo = @IdCodigo,IdVenta = @IdVenta,NroDoc = @NroDoc,Numero = @Numero,Fecha = @Fecha,Descripcion = @Descripcion,Monto = @Monto,Estado = @Estado,IdUsuario = @IdUsuario WHERE IdPago = @IdPago ";
		}
		else if (BEObj.statusType == StatusType.Delete)
		{
			strSQL = "DELETE FROM tblpagocliente WHERE IdPago = @IdPago";
		}


		try
		{
			 
			// Estado is not sent on insert, and TipoPago is sent only here. The UPDATE leaves the
			// stored TipoPago as it is.
			if (BEObj.statusType == StatusType.New)
			{
				Command = GetStoredProcCommand(strSQL, CommandType.StoredProcedure);
				 
				 
				// This parameter is InputOutput so the procedure can write the assigned id back
				// into it.
				AddInParameter(Command, "_IDPAGO", DbType.Int64, BEObj.IdPago, ParameterDirection.InputOutput);
				 
				AddInParameter(Command, "_IDCODIGO", DbType.String, BEObj.IdCodigo);
				 
				// The procedure parameter _IDCOMPRA is filled from IdVenta.
				AddInParameter(Command, "_IDCOMPRA", DbType.Int64, BEObj.IdVenta);
				 
				AddInParameter(Command, "_NRODOC", DbType.Int64, BEObj.NroDoc);
				 
				AddInParameter(Command, "_NUMERO", DbType.Int64, BEObj.Numero);
				 
				AddInParameter(Command, "_FECHA", DbType.DateTime, BEObj.Fecha);
				 
				AddInParameter(Command, "_DESCRIPCION", DbType.String, BEObj.Descripcion);
				 
				AddInParameter(Command, "_MONTO", DbType.Double, BEObj.Monto);
				 
				AddInParameter(Command, "_IDUSUARIO", DbType.String, BEObj.IdUsuario);
                AddInParameter(Command, "_TIPOPAGO", DbType.String, BEObj.TipoPago);

				Command.ExecuteNonQuery();
				BEObj.statusType = StatusType.None;
				// The id is read only after the execute. The cast needs the returned value to be a
				// boxed Int64, otherwise it throws and surfaces as DALException.
				BEObj.IdPago = (long)Command.Parameters["_IDPAGO"].Value;
			}
			else if (BEObj.statusType != StatusType.None)
			{
				// Modified and Delete share one command with all ten parameters bound, and DELETE
				// refers only to @IdPago.
				Command = GetQueryCommand(strSQL);
				AddInParameter(Command, "@IdPago", DbType.Int64, BEObj.IdPago);
				AddInParameter(Command, "@IdCodigo", DbType.String, BEObj.IdCodigo);
				AddInParameter(Command, "@IdVenta", DbType.Int64, BEObj.IdVenta);
				AddInParameter(Command, "@NroDoc", DbType.Int64, BEObj.NroDoc);
				AddInParameter(Command, "@Numero", DbType.Int64, BEObj.Numero);
				AddInParameter(Command, "@Fecha", DbType.DateTime, BEObj.Fecha);
				AddInParameter(Command, "@Descripcion", DbType.String, BEObj.Descripcion);
				AddInParameter(Command, "@Monto", DbType.Double, BEObj.Monto);
				AddInParameter(Command, "@Estado", DbType.Int64, BEObj.Estado);
				AddInParameter(Command, "@IdUsuario", DbType.String, BEObj.IdUsuario);
				Command.ExecuteNonQuery();
				// The status is reset only after success, so saving again does nothing until the
				// status changes.
				BEObj.statusType = StatusType.None;
			}
		}
		catch (Exception ex)
		{
			throw new DALException(ex.Message, ex.InnerException);
		}
		finally
		{
			DisposeCommand();
			if (actionDisposeConection) DisposeConnection();
		}
	}

	/// <summary>
	/// Metodo que retorna un objeto invocado.
	/// </summary>
	/// <param name="IdPago">parametro que indica el id del pago a retornar.</param>
	/// <param name="Relations">parametro array de enumeraciones que contiene las relaciones a cargar para el objeto retornado.</param>
	/// <returns>clase de tipo entidad PagoCliente</returns>
	internal Entidades.Distribucion.PagoCliente ReturnMaster(int IdPago, params System.Enum[] Relations)
	{
		return Search(IdPago, Relations);
	}

	/// <summary>
	/// Metodo que retorna un <strong>List</strong> de tipo entidad PagoCliente.
	/// </summary>
	/// <param name="Keys">parametro que contiene los id de los pagos a retornar.</param>
	/// <param name="Relations">parametro array de enumeraciones que contiene las relaciones a cargar para la coleccion de objetos a retornar.</param>
	/// <returns>colleccion de objetos de la clase <strong>List</strong> de tipo PagoCliente</returns>
	internal List<Entidades.Distribucion.PagoCliente> ReturnChild(IEnumerable<string> Keys, params System.Enum[] Relations)
	{
		// Keys arrive as strings and go into the IN list built by KeysArray.
		string strSQL = "SELECT * FROM tblpagocliente WHERE IdPago IN " + KeysArray(Keys);
		List<Entidades.Distribucion.PagoCliente> BElist = null;
		BElist = SqlList<Entidades.Distribucion.PagoCliente>(strSQL);
		if (BElist.Count > 0 && Relations.Count() > 0)
			LoadRelations(BElist, Relations);
		return BElist;
	}

	#endregion

	#region "Load Methods"

	/// <summary>
	/// Metodo que carga un tipo de entidad específica.
	/// </summary>
	/// <typeparam name="T">tipo parametrico de entidad PagoCliente a cargar.</typeparam>
	/// <param name="DR">objeto reader que contiene los valores del datastore.</param>
	/// <returns>objeto parametrico que contiene los valores cargados.</returns>
	protected override T LoadObjects<T>(MySqlDataReader DR)
	{
		Entidades.Distribucion.PagoCliente BEObj = new Entidades.Distribucion.PagoCliente();

		// With SELECT *, the table's column order is the contract: ordinals 0 to 9 must be IdPago
		// through IdUsuario in this sequence. TipoPago is never read back, and NULL columns keep
		// the entity's defaults.
		BEObj.IdPago = DR.GetInt64(0);
		if(!DR.IsDBNull(1))
		{
			BEObj.IdCodigo = DR.GetString(1);
		}
		
		
		
		if(!DR.IsDBNull(2))
		{
			BEObj.IdVenta = DR.GetInt64(2);
		}
		
		
		
		if(!DR.IsDBNull(3))
		{
			BEObj.NroDoc = DR.GetInt64(3);
		}
		
		
		
		if(!DR.IsDBNull(4))
		{
			BEObj.Numero = DR.GetInt64(4);
		}
		
		
		
		if(!DR.IsDBNull(5))
		{
			BEObj.Fecha = DR.GetDateTime(5);
		}
		
		
		
		if(!DR.IsDBNull(6))
		{
			BEObj.Descripcion = DR.GetString(6);
		}
		
		
		
		if(!DR.IsDBNull(7))
		{
			BEObj.Monto = DR.GetDouble(7);
		}
		
		
		
		if(!DR.IsDBNull(8))
		{
			BEObj.Estado = DR.GetInt64(8);
		}
		
		
		
		if(!DR.IsDBNull(9))
		{
			BEObj.IdUsuario = DR.GetString(9);
		}
		
		
		// Casting through object lets the generic method return the concrete entity. Any other T
		// throws InvalidCastException.
		return (T)(object)BEObj;
	}

	/// <summary>
	/// Metodo que carga las relaciones de una coleccion de tipo PagoCliente.
	/// </summary>
	/// <param name="Collection">coleccion de objetos a la que se cargan las relaciones.</param>
	/// <param name="Relations">Parametro array de enumeraciones que contiene todas las relaciones interiores y exteriores a interactuar para el objeto padre.</param>
	protected void LoadRelations(System.Collections.Generic.List<Entidades.Distribucion.PagoCliente> Collection, params System.Enum[] Relations)
	{
	}

	/// <summary>
	/// Metodo que carga las relaciones de una entidad PagoCliente.
	/// </summary>
	/// <param name="BEObj">objeto al que se cargan las relaciones.</param>
	/// <param name="Relations">parametro array de enumeraciones que contiene todas las relaciones interiores y exteriores a interactuar para el objeto padre</param>
	protected void LoadRelations(Entidades.Distribucion.PagoCliente BEObj, params System.Enum[] Relations)
	{}
	#endregion

	#region "Search Methods"

	/// <summary>
	/// Metodo que recupera una lista de objetos de tipo List<PagoCliente>
	/// </summary>
	/// <param name="Order">parametro que indica el orden de la lista a retornar.</param>
	/// <param name="Conditions">parametro que indica las condiciones de la lista a retornar.</param>
	/// <param name="Relations">parametro array de enumeraciones que contiene todas las relaciones interiores y exteriores a interactuar para el objeto padre</param>
	/// <returns>objeto de la clase List<PagoCliente></returns>
	public List<Entidades.Distribucion.PagoCliente> List(string Order, string Conditions, params System.Enum[] Relations)
	{
		string strSQL = "SELECT * FROM tblpagocliente ";
		 // Conditions must not be null, and an empty string means no filter. ORDER BY is always
		 // appended, so Order must name at least one column.
		 strSQL += (Conditions.Length > 0) ? " WHERE " + Conditions : "";
		 strSQL += " ORDER BY " + Order;
		List<Entidades.Distribucion.PagoCliente> BEEntityList = SqlList<Entidades.Distribucion.PagoCliente>(strSQL);
		if (BEEntityList.Count > 0 && Relations.Count() > 0)
			LoadRelations(BEEntityList, Relations);
		return BEEntityList;
	}



	/// <summary>
	/// Metodo que recupera un objeto de tipo PagoCliente
	/// </summary>
	/// <param name="IdPago">parametro que indica el id del pago que se desea recuperar.</param>
	/// <param name="Relations">parametro array de enumeraciones que contiene todas las relaciones interiores y exteriores a interactuar para el objeto padre</param>
	/// <returns>objeto de la clase PagoCliente</returns>
	public Entidades.Distribucion.PagoCliente Search(long IdPago, params System.Enum[] Relations)
	{
		string strSQL = "SELECT * FROM tblpagocliente WHERE IdPago = " + IdPago;
		Entidades.Distribucion.PagoCliente BEEntity = SqlSearch<Entidades.Distribucion.PagoCliente>(strSQL);
		// Returns null when no payment has this id. Relations have no effect because the
		// single-object LoadRelations is empty.
		if (BEEntity != null)
			LoadRelations(BEEntity, Relations);
		return BEEntity;
	}
	#endregion
}
}
