/*
 * Reads and writes order rows of tblpedidofood as Entidades.Base.PedidoFood objects. Reads build
 * an SQL string and pass it to SqlList or SqlSearch from DALEntity, which call the overridden
 * LoadObjects once per row. The list methods then call LoadRelations, which fetches detail lines
 * through a DetPedidoFood DAL and attaches them to their orders. Save chooses its action from the
 * object's statusType, runs it as a stored procedure, marks the object unchanged and copies the id
 * returned by the database back into it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Entidades;
using MySql.Data.MySqlClient;

namespace Data.Base
{
    public class PedidoFood : DALEntity
    {
        /// <summary>
        /// Only the connection-string constructor sets this; LoadRelations hands it to
        /// DetPedidoFood so detail lines are read with the same connection string. With the other
        /// constructors it stays null.
        /// </summary>
        private string strConnection;
        public PedidoFood() { }
        internal PedidoFood(string ConnectionName, object Factory) : base(ConnectionName, Factory) { }
        public PedidoFood(object Factory, object Transaction) : base(Factory, Transaction) { }
        public PedidoFood(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }

        /// <summary>
        /// Only StatusType.New maps to the insert procedure, and UnChanged skips all database work.
        /// Passing actionDisposeConection as false keeps the connection open so several saves can
        /// share it, but the command is disposed every time.
        /// </summary>
        public void Save(Entidades.Base.PedidoFood BEObj, bool actionDisposeConection = true)
        {
            string strSQL = "";
            if (BEObj.statusType == StatusType.New)
                strSQL = @"INSERTAR_PEDIDOFOOD_MOVIL";
            else if (BEObj.statusType == StatusType.Edited)
                strSQL = @"NO USADO ";                         
            else if (BEObj.statusType == StatusType.Destroy)
                strSQL = @"NO USADO";
            try
            {
                if (BEObj.statusType != StatusType.UnChanged)
                {
                    Command = GetStoredProcCommand(strSQL, CommandType.StoredProcedure);
                    // InputOutput lets the procedure send back the generated order id in the same
                    // parameter, which is read after execution.
                    AddInParameter(Command, "_IDPEDIDO", DbType.Int64, BEObj.IdPedido, ParameterDirection.InputOutput);
                    AddInParameter(Command, "_NIT", DbType.String, BEObj.Nit);
                    AddInParameter(Command, "_NOMBRE", DbType.String, BEObj.Nombre);
                    AddInParameter(Command, "_DESCRIPCION", DbType.String, BEObj.Descripcion);
                    AddInParameter(Command, "_IDUSUARIO", DbType.String, BEObj.IdUsuario);
                    // The type is always the constant "MESA"; no field of BEObj sets it.
                    AddInParameter(Command, "_IDTIPO", DbType.String, "MESA");
                    AddInParameter(Command, "_IDVENDEDOR", DbType.String, BEObj.IdVendedor);                   
                    Command.ExecuteNonQuery();
                    // Resetting the status means a second Save on the same object does nothing
                    // until it is marked New again.
                    BEObj.statusType = StatusType.UnChanged;
                    // Output values are filled only after the command has run, so this read must
                    // follow ExecuteNonQuery. The cast expects the value to arrive boxed as an
                    // Int64.
                    BEObj.IdPedido = (long)Command.Parameters["_IDPEDIDO"].Value;
                }
            }
            catch (Exception ex)
            {
                // The new DALException carries the caught exception's message and its
                // InnerException, not the caught exception itself.
                throw new DALException(ex.Message, ex.InnerException);
            }
            finally
            {
                this.DisposeCommand();
                if (actionDisposeConection)
                    this.DisposeConnection();
            }
        }

        /// <summary>
        /// Widens the int key to long and delegates to Search, so Relations are passed to the
        /// single-object hook.
        /// </summary>
        internal Entidades.Base.PedidoFood ReturnMaster(int IdPedido, params Enum[] Relations)
        {
            return Search(IdPedido, Relations);
        }

        /// <summary>
        /// KeysArray turns the keys into the IN list. Relations are loaded only when rows came back
        /// and at least one relation was requested.
        /// </summary>
        internal List<Entidades.Base.PedidoFood> ReturnChild(IEnumerable<string> Keys, params Enum[] Relations)
        {
            string strSQL = @"SELECT * FROM tblpedidofood WHERE IdPedido IN " + KeysArray(Keys);
            List<Entidades.Base.PedidoFood> Collection = null;
            Collection = SqlList<Entidades.Base.PedidoFood>(strSQL);
            if (Collection.Count > 0 && Relations.Count() > 0)
            {
                LoadRelations(Collection, Relations);
            }
            return Collection;
        }

        /// <summary>
        /// Columns are read by position, so every query feeding this must return IdPedido, nit,
        /// nombre, descripcion, fecha, monto, Estado, IdVendedor in that order; the SELECT *
        /// queries depend on the table's column order. Column 0 is read without a null check, and
        /// NULLs in the others leave the property at its default.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            Entidades.Base.PedidoFood BEPedidoFood = new Entidades.Base.PedidoFood();
            BEPedidoFood.IdPedido = DR.GetInt64(0);
            if (!DR.IsDBNull(1)) BEPedidoFood.Nit = DR.GetString(1);
            if (!DR.IsDBNull(2)) BEPedidoFood.Nombre = DR.GetString(2);
            if (!DR.IsDBNull(3)) BEPedidoFood.Descripcion = DR.GetString(3);
            if (!DR.IsDBNull(4)) BEPedidoFood.Fecha = DR.GetDateTime(4);
            if (!DR.IsDBNull(5)) BEPedidoFood.Monto = DR.GetDouble(5);
            if (!DR.IsDBNull(6)) BEPedidoFood.Estado = DR.GetInt32(6);
            if (!DR.IsDBNull(7)) BEPedidoFood.IdVendedor = DR.GetString(7);

            return (T)(object)BEPedidoFood;
        }

        protected void LoadRelations(List<Entidades.Base.PedidoFood> Collection, params Enum[] Relations)
        {
            DetPedidoFood DetPedidoFoodDAL;
            List<Entidades.Base.DetPedidoFood> DetPedidoFoodCollection = null;
            // Only values of the relPedidoFood enum are considered; relation values of other enum
            // types are ignored here.
            Enum[] DataChilds = Relations.Where(y => y.GetType() == typeof(Entidades.Base.relPedidoFood)).ToArray();
            foreach (Enum Key in DataChilds)
            {
                if (Key.Equals(Entidades.Base.relPedidoFood.const_detpedidofood_object))
                {
                    DetPedidoFoodDAL = new DetPedidoFood(strConnection);
                    // Gathers distinct order ids so all detail lines come from one query. For
                    // example, orders 5, 5 and 7 give the keys 5 and 7.
                    IEnumerable<long> ChildKeys = Collection.Select(BEPedidoFood => BEPedidoFood.IdPedido).Distinct();
                    if (ChildKeys.Count() > 0)
                        DetPedidoFoodCollection = DetPedidoFoodDAL.ReturnChild(ChildKeys, Relations);
                }
            }
            // Details are attached only when some relPedidoFood value was requested. An order with
            // no matching lines gets an empty list, and if no detail query ran,
            // CollectionDetailOrder is left untouched.
            if (DataChilds.GetLength(0) > 0)
            {
                foreach (Entidades.Base.PedidoFood BEPedidoFood in Collection)
                {
                    if (DetPedidoFoodCollection != null)
                        BEPedidoFood.CollectionDetailOrder = DetPedidoFoodCollection.Where(BEObject => BEObject.IdPedido == BEPedidoFood.IdPedido).ToList();
                }
            }
            DetPedidoFoodDAL = null;
        }

        /// <summary>
        /// Empty, so Search and ReturnMaster return an order without its detail lines.
        /// </summary>
        protected void LoadRelations(Entidades.Base.PedidoFood BEPedidoFood, params Enum[] Relations)
        {
        }

        /// <summary>
        /// Conditions is placed after WHERE exactly as given, and an empty string drops the WHERE
        /// clause; a null Conditions throws. Order is always appended after ORDER BY, so it must
        /// not be empty.
        /// </summary>
        public List<Entidades.Base.PedidoFood> List(string Order, string Conditions, params Enum[] Relations)
        {
            string strSQL = @"SELECT * FROM tblpedidofood ";

            strSQL += Conditions.Length > 0 ? " WHERE " + Conditions : "";

            strSQL += " ORDER BY " + Order;

            List<Entidades.Base.PedidoFood> Collection = SqlList<Entidades.Base.PedidoFood>(strSQL);
            if (Collection.Count > 0 && Relations.Count() > 0)
            {
                LoadRelations(Collection, Relations);
            }
            return Collection;
        }

        public List<Entidades.Base.PedidoFood> ListPedidoFoodByIdUsuario(string id, params Enum[] Relations)
        {
            // Filters on IdVendedor, not IdUsuario, and only rows with Estado = 1. The id is
            // escaped, and a null id becomes an empty string, which matches only empty IdVendedor
            // values.
            string strSQL = "SELECT IdPedido,nit,nombre,descripcion,fecha,monto,Estado,IdVendedor FROM tblpedidofood where Estado = 1 AND IdVendedor = '" + MySqlHelper.EscapeString(id ?? "") + "'";

            List<Entidades.Base.PedidoFood> Collection = SqlList<Entidades.Base.PedidoFood>(strSQL);
            if (Collection.Count > 0 && Relations.Count() > 0)
            {
                LoadRelations(Collection, Relations);
            }
            return Collection;
        }

        public List<Entidades.Base.PedidoFood> listAll(params Enum[] Relations)
        {
            // Returns every order with Estado = 1 in whatever order the database yields.
            string strSQL = "SELECT IdPedido,nit,nombre,descripcion,fecha,monto,Estado,IdVendedor FROM tblpedidofood where Estado = 1";

            List<Entidades.Base.PedidoFood> Collection = SqlList<Entidades.Base.PedidoFood>(strSQL);
            if (Collection.Count > 0 && Relations.Count() > 0)
            {
                LoadRelations(Collection, Relations);
            }
            return Collection;
        }

        public List<Entidades.Base.PedidoFood> listPorPreparar(Entidades.Base.ParametroMobil objParMobil, params Enum[] Relations)
        {
            // Returns orders with Estado = 1, newest fecha first.
            string strSQL = " SELECT p.IdPedido,p.nit,p.nombre,p.descripcion,p.fecha,p.monto,p.Estado,p.IdVendedor FROM tblpedidofood p " +
                        " where p.Estado = 1 order by p.fecha desc";

            List<Entidades.Base.PedidoFood> Collection = SqlList<Entidades.Base.PedidoFood>(strSQL);
            if (Collection.Count > 0 && Relations.Count() > 0)
            {
                LoadRelations(Collection, Relations);
            }
            return Collection;
        }

        public Entidades.Base.PedidoFood Search(long IdPedido, params Enum[] Relations)
        {
            // The long id is appended as a numeric literal. When no row matches, the result is
            // null and no relations are loaded.
            string strSQL = @"SELECT IdPedido,nit,nombre,descripcion,fecha,monto,Estado,IdVendedor FROM tblpedidofood WHERE IdPedido = " + IdPedido;

            Entidades.Base.PedidoFood BEPedidoFood = SqlSearch<Entidades.Base.PedidoFood>(strSQL);

            if (BEPedidoFood != null)
                LoadRelations(BEPedidoFood, Relations);

            return BEPedidoFood;
        }
    }
}
