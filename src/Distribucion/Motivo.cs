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
/// Data access for tblmotivo, a table of IdMotivo and Descripcion pairs. Relations are accepted
/// throughout, but both LoadRelations methods are empty, so they load nothing.
/// </summary>
public class Motivo : DALEntity
{
	 private string strConnection;
	 
	public Motivo()
	{
		
	}

	internal Motivo(string ConnectionName, object Factory)
		: base(ConnectionName, Factory)
	{
	}
	 

	public Motivo(object Factory, object Transaction)
		: base(Factory, Transaction)
	{

	}
	 
	 public Motivo(string strConnection) : base(strConnection)
	{
		this.strConnection = strConnection;
	}




	#region "Metodos primordiales"
	/// <summary>
	/// Metodo que guarda un objeto invocado.
	/// </summary>
	/// <param name="BEObj">objeto que contiene los atributos de la tabla tblmotivo</param>
	public void Save(Entidades.Distribucion.Motivo BEObj, bool actionDisposeConection = true)
	{



		string strSQL = "";

		// New inserts both columns, Modified updates only the description by IdMotivo, and Delete
		// removes the row by IdMotivo. With any other status nothing runs, though the command and
		// connection are still disposed.
		if (BEObj.statusType == StatusType.New)
		{
			 
			strSQL = " INSERT INTO tblmotivo (IdMotivo,Descripcion) VALUES(@IdMotivo,@Descripcion) ";


		}
		else if (BEObj.statusType == StatusType.Modified)
		{
			 
			strSQL = "UPDATE tblmotivo SET  descripcion = @descripcion WHERE IdMotivo = @IdMotivo ";
		}
		else if (BEObj.statusType == StatusType.Delete)
		{
			strSQL = "DELETE FROM tblmotivo WHERE IdMotivo = @IdMotivo";
		}


		try
		{
			if (strSQL != "")
			{

				if (BEObj.statusType != StatusType.None)
				{
					Command = GetQueryCommand(strSQL);
					AddInParameter(Command, "@IdMotivo", DbType.Int64, BEObj.IdMotivo);
					AddInParameter(Command, "@Descripcion", DbType.String, BEObj.Descripcion);

					Command.ExecuteNonQuery();
					// The status is reset only after a successful execute. A repeated Save is a
					// no-op, and a failed one keeps its status.
					BEObj.statusType = StatusType.None;
				}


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
	/// <param name="IdMotivo">parametro que indica el id del motivo a retornar.</param>
	/// <param name="Relations">parametro array de enumeraciones que contiene las relaciones a cargar para el objeto retornado.</param>
	/// <returns>clase de tipo entidad Motivo</returns>
	internal Entidades.Distribucion.Motivo ReturnMaster(int IdMotivo, params System.Enum[] Relations)
	{
		// IdMotivo widens from int to long before the search.
		return Search(IdMotivo, Relations);
	}

	/// <summary>
	/// Metodo que retorna un <strong>List</strong> de tipo entidad Motivo.
	/// </summary>
	/// <param name="Keys">parametro que contiene los id de los motivos a retornar.</param>
	/// <param name="Relations">parametro array de enumeraciones que contiene las relaciones a cargar para la coleccion de objetos a retornar.</param>
	/// <returns>colleccion de objetos de la clase <strong>List</strong> de tipo Motivo</returns>
	internal List<Entidades.Distribucion.Motivo> ReturnChild(IEnumerable<long> Keys, params System.Enum[] Relations)
	{
		// With SELECT *, the table's column order decides which ordinals LoadObjects reads.
		string strSQL = "SELECT * FROM tblmotivo WHERE IdMotivo IN " + KeysArray(Keys);
		List<Entidades.Distribucion.Motivo> BElist = null;
		BElist = SqlList<Entidades.Distribucion.Motivo>(strSQL);
		if (BElist.Count > 0 && Relations.Count() > 0)
			LoadRelations(BElist, Relations);
		return BElist;
	}

	#endregion

	#region "Load Methods"

	/// <summary>
	/// Metodo que carga un tipo de entidad específica.
	/// </summary>
	/// <typeparam name="T">tipo parametrico de entidad Motivo a cargar.</typeparam>
	/// <param name="DR">objeto reader que contiene los valores del datastore.</param>
	/// <returns>objeto parametrico que contiene los valores cargados.</returns>
	protected override T LoadObjects<T>(MySqlDataReader DR)
	{
		Entidades.Distribucion.Motivo BEObj = new Entidades.Distribucion.Motivo();

		// Ordinal 0 must be IdMotivo and ordinal 1 Descripcion. A NULL description leaves the
		// entity's default.
		BEObj.IdMotivo = DR.GetInt64(0);
		if(!DR.IsDBNull(1))
		{
			BEObj.Descripcion = DR.GetString(1);
		}
		
		
		// Casting through object lets the generic method return the concrete entity. Any other T
		// throws InvalidCastException.
		return (T)(object)BEObj;
	}

	/// <summary>
	/// Metodo que carga las relaciones de una coleccion de tipo Motivo.
	/// </summary>
	/// <param name="Collection">coleccion de objetos a la que se cargan las relaciones.</param>
	/// <param name="Relations">Parametro array de enumeraciones que contiene todas las relaciones interiores y exteriores a interactuar para el objeto padre.</param>
	protected void LoadRelations(System.Collections.Generic.List<Entidades.Distribucion.Motivo> Collection, params System.Enum[] Relations)
	{
	}

	/// <summary>
	/// Metodo que carga las relaciones de una entidad Motivo.
	/// </summary>
	/// <param name="BEObj">objeto al que se cargan las relaciones.</param>
	/// <param name="Relations">parametro array de enumeraciones que contiene todas las relaciones interiores y exteriores a interactuar para el objeto padre</param>
	protected void LoadRelations(Entidades.Distribucion.Motivo BEObj, params System.Enum[] Relations)
	{}
	#endregion

	#region "Search Methods"

	/// <summary>
	/// Metodo que recupera una lista de objetos de tipo List<Motivo>
	/// </summary>
	/// <param name="Relations">parametro array de enumeraciones que contiene todas las relaciones interiores y exteriores a interactuar para el objeto padre</param>
	/// <returns>objeto de la clase List<Motivo></returns>
	public List<Entidades.Distribucion.Motivo> List(params System.Enum[] Relations)
	{
		 
		// There is no WHERE or ORDER BY, so every row comes back in whatever order the database
		// returns.
		string strSQL = "SELECT * FROM tblmotivo ";
		 
		List<Entidades.Distribucion.Motivo> BEEntityList = SqlList<Entidades.Distribucion.Motivo>(strSQL);
		if (BEEntityList.Count > 0 && Relations.Count() > 0)
			LoadRelations(BEEntityList, Relations);
		return BEEntityList;
	}





	/// <summary>
	/// Metodo que recupera un objeto de tipo Motivo
	/// </summary>
	/// <param name="idMotivo">parametro que indica el id del motivo que se desea recuperar.</param>
	/// <param name="Relations">parametro array de enumeraciones que contiene todas las relaciones interiores y exteriores a interactuar para el objeto padre</param>
	/// <returns>objeto de la clase Motivo</returns>
	public Entidades.Distribucion.Motivo Search(long idMotivo, params System.Enum[] Relations)
	{
		string strSQL = "SELECT * FROM tblmotivo WHERE IdMotivo = " + idMotivo;
		Entidades.Distribucion.Motivo BEEntity = SqlSearch<Entidades.Distribucion.Motivo>(strSQL);
		// Returns null when no row has this id.
		if (BEEntity != null)
			LoadRelations(BEEntity, Relations);
		return BEEntity;
	}
	#endregion
}
}
