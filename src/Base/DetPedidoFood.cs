/*
 * Reads and writes food order detail rows in tbldetpedidofood through the DALEntity base, which
 * supplies the command, parameter, query and disposal helpers. Save inserts a line through a
 * stored procedure, ActualizarDetalle moves a line to its next kitchen stage, and List, Search and
 * ReturnChild build SELECT text whose rows the base turns into entities through the LoadObjects
 * override. When relations are asked for, the list form of LoadRelations runs one child query per
 * relation type and attaches the matches to each detail. Each write disposes its command and,
 * unless false is passed, the connection as well.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;
using System.Linq;
using System.Text;
using Entidades;
using Entidades.Base;
using MySql.Data.MySqlClient;

namespace Data.Base
{
    public class DetPedidoFood : DALEntity
    {
        /// <summary>
        /// Connection string handed to the child DAL objects that LoadRelations creates; only the
        /// string constructor sets it.
        /// </summary>
        String strConnection;

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public DetPedidoFood()
        {

        }
        /// <summary>
        /// Constructor de la clase
        /// </summary>
        /// <param name="ConnectionName"></param>
        /// <param name="Factory"></param>
        internal DetPedidoFood(String ConnectionName, Object Factory): base(ConnectionName, Factory)
        {
        }
        /// <summary>
        /// Constructor de la clase
        /// </summary>
        /// <param name="Factory"></param>
        /// <param name="Transaction"></param>
        public DetPedidoFood(Object Factory, Object Transaction) : base(Factory, Transaction) { }

        public DetPedidoFood(String strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }

        public void Save(Entidades.Base.DetPedidoFood BEObj, Boolean actionDisposeConection = true)
        {
            String sp = "";
            // Maps the entity status to a stored procedure name; Consulted matches no case and
            // leaves sp empty, but that status is skipped by the check below.
            switch (BEObj.statusType)
            {
                case StatusType.New:
                    sp = "INSERTAR_DETPEDIDOFOOD";
                    break;
                case StatusType.Update:
                    sp = "NO USADO";
                    break;
                case StatusType.Delete:
                    sp = "NO USADO";
                    break;
            }

            try
            {
                // Entities already marked Consulted are left alone, so nothing is sent for them.
                if (BEObj.statusType != StatusType.Consulted)
                {
                    Command = GetStoredProcCommand(sp, CommandType.StoredProcedure);
                    //******** ESTO ES PARA SP
                    AddInParameter(Command, "_IDPEDIDO", DbType.Int64, BEObj.IdPedido);
                    AddInParameter(Command, "_IDPRODUCTO", DbType.String, BEObj.IdProducto);
                    AddInParameter(Command, "_CANTIDAD", DbType.Decimal, BEObj.Cantidad);
                    AddInParameter(Command, "_PRECIO", DbType.Decimal, BEObj.Precio);
                    AddInParameter(Command, "_IDSUCURSAL", DbType.String, BEObj.IdSucursal);
                    AddInParameter(Command, "_DESCRIPCION", DbType.String, BEObj.Descripcion);
                    AddInParameter(Command, "_ESTADO", DbType.Int32, BEObj.Estado);

                    // The entity is marked Consulted only after the procedure succeeds, so a
                    // second Save on the same object sends nothing; if the call throws, the status
                    // is left unchanged.
                    Command.ExecuteNonQuery();
                    
                    //Status del Entity a consulta
                    BEObj.statusType = StatusType.Consulted;
                }
                return;
            
            }
            catch (Exception E)
            {
                // Rethrows as DALException, carrying the original message and its inner exception.
                throw new DALException(E.Message, E.InnerException);
            }
            finally
            {
                // Runs after the return inside try as well; passing false for
                // actionDisposeConection keeps the connection open for later calls.
                DisposeCommand();
                if (actionDisposeConection) DisposeConnection();
            }       
        }

        /// <summary>
        /// Moves a kitchen line one stage forward, chosen by the Comanda value on the entity passed
        /// in, and marks that entity Consulted afterwards.
        /// </summary>
        public void ActualizarDetalle(Entidades.Base.PedidosProductosCocina BEObj, Boolean actionDisposeConection = true)
        {
            string query = "";
            // Example: Comanda 1 stamps FIN with the server time and sets COMANDA to 2; a later
            // call carrying Comanda 2 stamps ENTREGA and sets COMANDA to 3. The entity's own
            // Comanda is not changed here, so the caller must pass the current stage.
            if (BEObj.Comanda == 1)
                query = "UPDATE TBLDETPEDIDOFOOD SET FIN = NOW(), COMANDA = 2 WHERE IdDetPedido=" + BEObj.IdDetPedido;
            if (BEObj.Comanda == 2)
                query = "UPDATE TBLDETPEDIDOFOOD SET ENTREGA = NOW(), COMANDA = 3 WHERE IdDetPedido=" + BEObj.IdDetPedido;
            try
            {
                Command = GetQueryCommand(query);

                Command.ExecuteNonQuery();

                //Status del Entity a consulta
                BEObj.statusType = StatusType.Consulted;
            }
            catch (Exception E)
            {
                throw new DALException(E.Message, E.InnerException);
            }
            finally
            {
                DisposeCommand();
                if (actionDisposeConection) DisposeConnection();
            }
        }

        /// <summary>
        /// Delegates to Search with the same key and relations.
        /// </summary>
        internal Entidades.Base.DetPedidoFood ReturnMaster(long IdDetPedido, params Enum[] Relations)
        {
            return Search(IdDetPedido, Relations);
        }
        /// <summary>
        /// Keys are IdPedido values, so this returns every detail of those orders, limited to rows
        /// with estado = 1.
        /// </summary>
        internal List<Entidades.Base.DetPedidoFood> ReturnChild(IEnumerable<Int64> Keys, params Enum[] Relations)
        {
            // Columns are listed in the exact order LoadObjects reads them by position, from
            // IdDetPedido at 0 to Comanda at 13.
            String Query = "SELECT IdDetPedido,IdPedido,IdProducto,Descripcion,Costo,Cantidad,Precio,SubTotal,Estado,Tipo,Inicio,Fin,Entrega,Comanda "
            + "FROM tbldetpedidofood WHERE estado = 1 and IdPedido IN " + KeysArray(Keys);
            List<Entidades.Base.DetPedidoFood> retLst = null;
            retLst = SqlList<Entidades.Base.DetPedidoFood>(Query);
            if (retLst.Count > 0 && Relations.Count() > 0)
            {
                LoadRelations(retLst, Relations);
            }
            return retLst;
        }

        /// <summary>
        /// Builds one entity from the current reader row by column position, so every query feeding
        /// it must return columns in this order; the SELECT * queries rely on the table's own
        /// column order.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            Entidades.Base.DetPedidoFood BEItem = new Entidades.Base.DetPedidoFood();

            // Column 0 is read without a null check, so IdDetPedido must be present; every other
            // column keeps the entity's default when it is NULL.
            BEItem.IdDetPedido = DR.GetInt64(0);
            if (!DR.IsDBNull(1))
                BEItem.IdPedido = DR.GetInt64(1);
            if (!DR.IsDBNull(2))
                BEItem.IdProducto = DR.GetString(2);
            if (!DR.IsDBNull(3))
                BEItem.Descripcion = DR.GetString(3);
            if (!DR.IsDBNull(4))
                BEItem.Costo = DR.GetDouble(4);
            if (!DR.IsDBNull(5))
                BEItem.Cantidad = DR.GetDouble(5);
            if (!DR.IsDBNull(6))
                BEItem.Precio = DR.GetDouble(6);
            if (!DR.IsDBNull(7))
                BEItem.SubTotal = DR.GetDouble(7);
            if (!DR.IsDBNull(8))
                BEItem.Estado = DR.GetInt32(8);
            if (!DR.IsDBNull(9))
                BEItem.Tipo = DR.GetInt32(9);
            if (!DR.IsDBNull(10))
                BEItem.Inicio = DR.GetDateTime(10);
            if (!DR.IsDBNull(11))
                BEItem.Fin = DR.GetDateTime(11);
            if (!DR.IsDBNull(12))
                BEItem.Entrega = DR.GetDateTime(12);
            if (!DR.IsDBNull(13))
                BEItem.Comanda = DR.GetInt32(13);
            
            // The cast through Object only succeeds when T is DetPedidoFood.
            return (T)(Object)BEItem;
        }

        /// <summary>
        /// Only relations of type relDetailPedidoFood are acted on; the full Relations array is
        /// still passed to the child DALs so they can load their own nested relations. Each
        /// requested type costs one query for the whole collection, not one per detail.
        /// </summary>
        protected void LoadRelations(List<Entidades.Base.DetPedidoFood> Collection, params Enum[] Relations)
        {
            List<Entidades.Base.ProductLocal> ChildList = null;
            List<Entidades.Base.NotificacionLocal> ListChildNotificacionLocal = null;
            //Relacion a carga
            Enum[] relations = Relations.Where(y => y.GetType() == typeof(relDetailPedidoFood)).ToArray();
            //Recorro las relaciones
            foreach (Enum item in relations)
            {
                //Carga de Producto
                if (item.Equals(relDetailPedidoFood.Product))
                {
                    //Defino el DAL a consultar
                    ProductLocal DALProduct = new ProductLocal(strConnection);
                    //Defino el Id a filtrar en el hijo
                    IEnumerable<string> ChildKeys = Collection.Select(BEObject => BEObject.IdProducto).Distinct();
                    //Cuenta los hijos que tiene
                    if (ChildKeys.Count() > 0) ChildList = DALProduct.ReturnChild(ChildKeys, false, Relations);
                }

                //Carga de Notificacion
                if (item.Equals(relDetailPedidoFood.NotificacionLocal))
                {
                    //Defino el DAL a consultar
                    NotificacionLocal DALNotificacionLocal = new NotificacionLocal(strConnection);
                    //Defino el Id a filtrar en el hijo
                    IEnumerable<long> ChildKeys = Collection.Select(BEObject => BEObject.IdDetPedido).Distinct();
                    //Cuenta los hijos que tiene
                    if (ChildKeys.Count() > 0) ListChildNotificacionLocal = DALNotificacionLocal.ReturnChild(ChildKeys, Relations);
                }


            }

            // The matching pass runs only when at least one relation of this type was requested.
            if (relations.GetLength(0) > 0)
            {
                //Recorre los objetos
                foreach (Entidades.Base.DetPedidoFood BEDetPedidoFood in Collection)
                {
                    //entidades cargadas como lista
                    if (ChildList != null) BEDetPedidoFood.Product = ChildList.Where(BEObject => BEObject.IdProducto == BEDetPedidoFood.IdProducto).FirstOrDefault();
                    // Each detail takes the first product with its IdProducto and the first
                    // notification with its IdDetPedido, or null when none matches. Example:
                    // details with products A, A, B produce one query for A and B, and both A
                    // lines get the A product.
                    if (ListChildNotificacionLocal != null) BEDetPedidoFood.NotificacionLocal = ListChildNotificacionLocal.Where(BEObject => BEObject.IdDetPedido == BEDetPedidoFood.IdDetPedido).FirstOrDefault();
                   
                }
            }
        }

        /// <summary>
        /// Carga las relaciones del objeto DetPedidoFood
        /// </summary>
        /// <param name="BEObj"></param>
        protected void LoadRelations(Entidades.Base.DetPedidoFood BEObj, params Enum[] Relations)
        {
        }
        /// <summary>
        /// Conditions is added after WHERE only when non-empty, and must not be null because its
        /// Length is read; ORDER BY is always added, so Order must name at least one column. Both
        /// strings are inserted into the SQL text as given.
        /// </summary>
        public List<Entidades.Base.DetPedidoFood> List(String Order, String Conditions, params Enum[] Relations)
        {
            //los select por lo pronto seran con *, solo cuando se traigan magnitudes grandes se
            //indicaran los campos
            String Query = "SELECT * FROM tbldetpedidofood ";
            Query += Conditions.Length > 0 ? " WHERE " + Conditions : "";
            Query += " ORDER BY " + Order;
            List<Entidades.Base.DetPedidoFood> retLst = SqlList<Entidades.Base.DetPedidoFood>(Query);

            if (retLst.Count > 0 && Relations.Count() > 0)
            {
                LoadRelations(retLst, Relations);
            }
            return retLst;
        }

        /// <summary>
        /// Looks up one detail by IdDetPedido and returns null when no row comes back, in which
        /// case relations are not touched.
        /// </summary>
        public Entidades.Base.DetPedidoFood Search(long IdDetPedido, params Enum[] Relations)
        {
            String strQuery = "SELECT * FROM tbldetpedidofood WHERE IdDetPedido = " + IdDetPedido;
            Entidades.Base.DetPedidoFood BE = SqlSearch<Entidades.Base.DetPedidoFood>(strQuery);
            if (BE != null)
            {
                LoadRelations(BE, Relations);
            }
            return BE;
        }
    }
}
