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
/// Data access for the tbldetpedidosmobil table. Save writes one line per call according to its
/// statusType, and the read methods can attach Product and ListaPrecioProducto relations.
/// </summary>
public class DetPedidoMovil : DALEntity
{
	 private string strConnection;
	 
	public DetPedidoMovil()
	{
		
	}

	internal DetPedidoMovil(string ConnectionName, object Factory)
		: base(ConnectionName, Factory)
	{
	}
	 

	public DetPedidoMovil(object Factory, object Transaction)
		: base(Factory, Transaction)
	{

	}
	 
	 /// <summary>
	 /// Only this constructor keeps the connection string. LoadRelations hands strConnection to the
	 /// related data classes, so with the other constructors it is passed as null.
	 /// </summary>
	 public DetPedidoMovil(string strConnection) : base(strConnection)
	{
		this.strConnection = strConnection;
	}








	#region "Metodos primordiales"
	/// <summary>
	/// Metodo que guarda un objeto invocado.
	/// </summary>
	/// <param name="BEObj">objeto que contiene los atributos de la tabla tbldetpedidosmobil</param>
	public void Save(Entidades.Distribucion.DetPedidoMovil BEObj, bool actionDisposeConection = true)
	{



		string strSQL = "";

		// The statusType picks the statement: New inserts, Modified updates and Delete deletes by
		// IdDetPedido. Any other status leaves strSQL empty, so nothing runs, but the finally
		// block still disposes.
		if (BEObj.statusType == StatusType.New)
		{
			 
			strSQL = " INSERT INTO tbldetpedidosmobil (IdDetPedido,IdPedido,IdProducto,IdTipo,Unidad,Descuento,Cantidad,Precio,SubTotal) VALUES(@IdDetPedido,@IdPedido,@IdProducto,@IdTipo,@Unidad,@Descuento,@Cantidad,@Precio,@SubTotal) ";



		}
		else if (BEObj.statusType == StatusType.Modified)
		{
			 
			strSQL = "UPDATE tbldetpedidosmobil SET  IdPedido = @IdPedido,IdProducto = @IdProducto,IdTipo = @IdTipo,Unidad = @Unidad,Descuento = @Descuento,Cantidad = @Cantidad,Precio = @Precio,SubTotal = @SubTotal WHERE IdDetPedido = @IdDetPedido ";
		}
		else if (BEObj.statusType == StatusType.Delete)
		{
			strSQL = "DELETE FROM tbldetpedidosmobil WHERE IdDetPedido = @IdDetPedido";
		}


		try
		{
			if (strSQL != "")
			{

				if (BEObj.statusType != StatusType.None)
				{
					// All nine parameters are bound whatever the statement is, and DELETE refers
					// only to @IdDetPedido.
					Command = GetQueryCommand(strSQL);
					AddInParameter(Command, "@IdDetPedido", DbType.Int64, BEObj.IdDetPedido);
					AddInParameter(Command, "@IdPedido", DbType.Int64, BEObj.IdPedido);
					AddInParameter(Command, "@IdProducto", DbType.String, BEObj.IdProducto);
					AddInParameter(Command, "@IdTipo", DbType.Int64, BEObj.IdTipo);
					AddInParameter(Command, "@Unidad", DbType.Double, BEObj.Unidad);
					AddInParameter(Command, "@Descuento", DbType.Double, BEObj.Descuento);
					AddInParameter(Command, "@Cantidad", DbType.Double, BEObj.Cantidad);
					AddInParameter(Command, "@Precio", DbType.Double, BEObj.Precio);
					AddInParameter(Command, "@SubTotal", DbType.Double, BEObj.SubTotal);

					Command.ExecuteNonQuery();
					// The status is reset only after a successful execute. Saving the same object
					// again does nothing, and a failed save keeps its status so it can be retried.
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
	/// <param name="IdDetPedido">parametro que indica el id del detalle de pedido a retornar.</param>
	/// <param name="Relations">parametro array de enumeraciones que contiene las relaciones a cargar para el objeto retornado.</param>
	/// <returns>clase de tipo entidad DetPedidoMovil</returns>
	internal Entidades.Distribucion.DetPedidoMovil ReturnMaster(int IdDetPedido, params System.Enum[] Relations)
	{
		// IdDetPedido widens from int to long. Relations have no effect here because the
		// single-object LoadRelations is empty.
		return Search(IdDetPedido, Relations);
	}

	/// <summary>
	/// Metodo que retorna un <strong>List</strong> de tipo entidad DetPedidoMovil.
	/// </summary>
	/// <param name="Keys">parametro que contiene los id de pedido cuyos detalles se retornan.</param>
	/// <param name="Relations">parametro array de enumeraciones que contiene las relaciones a cargar para la coleccion de objetos a retornar.</param>
	/// <returns>colleccion de objetos de la clase <strong>List</strong> de tipo DetPedidoMovil</returns>
	internal List<Entidades.Distribucion.DetPedidoMovil> ReturnChild(IEnumerable<long> Keys, params System.Enum[] Relations)
	{
		// Keys are IdPedido values, not IdDetPedido values, so every line of each listed order is
		// returned. The column order must match the ordinals read in LoadObjects.
		string strSQL = "SELECT  IdDetPedido,IdPedido,IdProducto,IdTipo,Unidad,Cantidad,Precio,Descuento,SubTotal,Tipo,Estado,Costo,Entregado,Volumen,Peso,Bulto FROM tbldetpedidosmobil WHERE IdPedido IN " + KeysArray(Keys);
		List<Entidades.Distribucion.DetPedidoMovil> BElist = null;
		BElist = SqlList<Entidades.Distribucion.DetPedidoMovil>(strSQL);
		if (BElist.Count > 0 && Relations.Count() > 0)
			LoadRelations(BElist, Relations);
		return BElist;
	}

	#endregion

	#region "Load Methods"

	/// <summary>
	/// Metodo que carga un tipo de entidad específica.
	/// </summary>
	/// <typeparam name="T">tipo parametrico de entidad DetPedidoMovil a cargar.</typeparam>
	/// <param name="DR">objeto reader que contiene los valores del datastore.</param>
	/// <returns>objeto parametrico que contiene los valores cargados.</returns>
	protected override T LoadObjects<T>(MySqlDataReader DR)
	{
		Entidades.Distribucion.DetPedidoMovil BEObj = new Entidades.Distribucion.DetPedidoMovil();

		// Ordinals follow the SELECT list, where Cantidad, Precio and Descuento sit at 5, 6 and 7,
		// unlike the INSERT order. IdDetPedido is read without a null check, and any other NULL
		// column keeps the entity's default.
		BEObj.IdDetPedido = DR.GetInt64(0);
		if(!DR.IsDBNull(1))
		{
			BEObj.IdPedido = DR.GetInt64(1);
		}
		
		
		
		
		if(!DR.IsDBNull(2))
		{
			BEObj.IdProducto = DR.GetString(2);
		}
		
		
		
		if(!DR.IsDBNull(3))
		{
			BEObj.IdTipo = DR.GetInt64(3);
		}
		
		
		if(!DR.IsDBNull(4))
		{
			BEObj.Unidad = DR.GetDouble(4);
		}
		
		if(!DR.IsDBNull(5))
		{
			BEObj.Cantidad = DR.GetDouble(5);
		}
		
		if(!DR.IsDBNull(6))
		{
			BEObj.Precio = DR.GetDouble(6);
		}
		
		if(!DR.IsDBNull(7))
		{
			BEObj.Descuento = DR.GetDouble(7);
		}

		if (!DR.IsDBNull(8))
		{
			BEObj.SubTotal = DR.GetDouble(8);
		}

        if (!DR.IsDBNull(9))
        {
            BEObj.Tipo = DR.GetInt32(9);
        }

        if (!DR.IsDBNull(10))
        {
            BEObj.Estado = DR.GetInt32(10);
        }

        if (!DR.IsDBNull(11))
        {
            BEObj.Costo = DR.GetDouble(11);
        }

        if (!DR.IsDBNull(12))
        {
            BEObj.Entregado = DR.GetDouble(12);
        }
        if (!DR.IsDBNull(13))
        {
            BEObj.Volumen = DR.GetDouble(13);
        }
        if (!DR.IsDBNull(14))
        {
            BEObj.Peso = DR.GetDouble(14);
        }
        if (!DR.IsDBNull(15))
        {
            BEObj.Bulto = DR.GetDouble(15);
        }

        // Casting through object lets the generic method return the concrete entity. Asking for
        // any other T throws InvalidCastException.
        return (T)(object)BEObj;
	}

	/// <summary>
	/// Metodo que carga las relaciones de una coleccion de tipo DetPedidoMovil.
	/// </summary>
	/// <param name="Collection">coleccion de objetos a la que se cargan las relaciones.</param>
	/// <param name="Relations">Parametro array de enumeraciones que contiene todas las relaciones interiores y exteriores a interactuar para el objeto padre.</param>
	protected void LoadRelations(System.Collections.Generic.List<Entidades.Distribucion.DetPedidoMovil> Collection, params System.Enum[] Relations)
	{
		//Clases Relacionadas
		List<Entidades.Base.Product> productos = null;
        List<Entidades.Base.ListaPrecioProducto> listaprecio = null;
        IEnumerable<long> lstlistaprecio = null;
        IEnumerable<string> lstCodproducto = null;

		// Each relation runs one query for the distinct keys of the whole collection. For example,
		// lines with products A, A and B ask only for A and B. The same Relations array is passed
		// down to the related loaders.
		foreach (System.Enum relation in Relations)
		{
			if (relation.Equals(relDetPedidoMovil.Product))
			{
				Data.Base.Product objproducto = new Data.Base.Product(strConnection);
                lstCodproducto = Collection.Select(BEObject => BEObject.IdProducto).Distinct();
				productos = objproducto.ReturnChild(lstCodproducto, Relations);
			}
            if (relation.Equals(relDetPedidoMovil.ListaPrecioProducto))
            {
                Data.Base.ListaPrecioProducto objlista = new Data.Base.ListaPrecioProducto(strConnection);
                lstlistaprecio = Collection.Select(BEObject => BEObject.IdTipo).Distinct();
                listaprecio = objlista.ReturnChild(lstlistaprecio, Relations);
            }
        }
		//remplazo de entidades
		if(Relations.Count() > 0)
		{

			foreach (Entidades.Distribucion.DetPedidoMovil BEDetPedidoMovil in Collection)
			{
				// Each line gets the first match by key, or null when none is found. A relation
				// that was not requested leaves its property untouched.
				if (productos != null)
					BEDetPedidoMovil.product = productos.Where(BEObject => BEObject.IdProducto == BEDetPedidoMovil.IdProducto).FirstOrDefault();
                // Price list entries are matched on idTipo alone, so a line gets only the first
                // entry with its IdTipo.
                if (listaprecio != null)
                    BEDetPedidoMovil.priceListProduct = listaprecio.Where(BEObject => BEObject.idTipo == BEDetPedidoMovil.IdTipo).FirstOrDefault();
            }
		}
	}

	/// <summary>
	/// Metodo que carga las relaciones de una entidad DetPedidoMovil.
	/// </summary>
	/// <param name="BEObj">objeto al que se cargan las relaciones.</param>
	/// <param name="Relations">parametro array de enumeraciones que contiene todas las relaciones interiores y exteriores a interactuar para el objeto padre</param>
	protected void LoadRelations(Entidades.Distribucion.DetPedidoMovil BEObj, params System.Enum[] Relations)
	{}
	#endregion

	#region "Search Methods"

	/// <summary>
	/// Metodo que recupera una lista de objetos de tipo List<DetPedidoMovil>
	/// </summary>
	/// <param name="Order">parametro que indica el orden de la lista a retornar.</param>
	/// <param name="Conditions">parametro que indica las condiciones de la lista a retornar.</param>
	/// <param name="Relations">parametro array de enumeraciones que contiene todas las relaciones interiores y exteriores a interactuar para el objeto padre</param>
	/// <returns>objeto de la clase List<DetPedidoMovil></returns>
	public List<Entidades.Distribucion.DetPedidoMovil> List(string Order, string Conditions, params System.Enum[] Relations)
	{
		string strSQL = "SELECT  IdDetPedido,IdPedido,IdProducto,IdTipo,Unidad,Cantidad,Precio,Descuento,SubTotal,Tipo,Estado,Costo,Entregado,Volumen,Peso,Bulto FROM tbldetpedidosmobil ";
		 // Conditions must not be null, and an empty string means no filter. ORDER BY is always
		 // appended, so Order must name at least one column. For example, "IdPedido = 5" and
		 // "IdDetPedido" give "... WHERE IdPedido = 5 ORDER BY IdDetPedido".
		 strSQL += (Conditions.Length > 0) ? " WHERE " + Conditions : "";
		 strSQL += " ORDER BY " + Order;
		List<Entidades.Distribucion.DetPedidoMovil> BEEntityList = SqlList<Entidades.Distribucion.DetPedidoMovil>(strSQL);
		if (BEEntityList.Count > 0 && Relations.Count() > 0)
			LoadRelations(BEEntityList, Relations);
		return BEEntityList;
	}



	/// <summary>
	/// Metodo que recupera un objeto de tipo DetPedidoMovil
	/// </summary>
	/// <param name="IdDetPedido">parametro que indica el id del detalle de pedido que se desea recuperar.</param>
	/// <param name="Relations">parametro array de enumeraciones que contiene todas las relaciones interiores y exteriores a interactuar para el objeto padre</param>
	/// <returns>objeto de la clase DetPedidoMovil</returns>
	public Entidades.Distribucion.DetPedidoMovil Search(long IdDetPedido, params System.Enum[] Relations)
	{
		string strSQL = "SELECT  IdDetPedido,IdPedido,IdProducto,IdTipo,Unidad,Cantidad,Precio,Descuento,SubTotal,Tipo,Estado,Costo,Entregado,Volumen,Peso,Bulto FROM tbldetpedidosmobil WHERE IdDetPedido = " + IdDetPedido;
		Entidades.Distribucion.DetPedidoMovil BEEntity = SqlSearch<Entidades.Distribucion.DetPedidoMovil>(strSQL);
		if (BEEntity != null)
			LoadRelations(BEEntity, Relations);
		return BEEntity;
	}
	#endregion
}
}
