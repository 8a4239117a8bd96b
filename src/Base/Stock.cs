/*
 * Reads and writes stock rows in tblstock, each holding a warehouse id, a name, a product id and a
 * quantity. Save maps the entity's statusType to an INSERT, UPDATE or DELETE and binds all four
 * fields. Reads build SQL strings that SqlList or SqlSearch turn into entities through
 * LoadObjects, which reads columns by position.
 */
using System;
using Entidades;
using Entidades.Base;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Data.Base
{
    public class Stock : DALEntity
    {
        private string strConnection;

        public Stock() { }

        internal Stock(string ConnectionName, object Factory)
            : base(ConnectionName, Factory)
        { }

        public Stock(object Factory, object Transaction)
            : base(Factory, Transaction) { }

        public Stock(string strConnection) : base(strConnection) {
            this.strConnection = strConnection;
         }

        /// <summary>
        /// NEW inserts a row. EDITED and DELETED match rows by IdAlmacen alone, so every row that
        /// shares that warehouse id is updated or deleted together. Other statuses run nothing. The
        /// command is always disposed, and the connection only when actionDisposeConection is true.
        /// </summary>
        public void Save(Entidades.Base.Stock BEObj, bool actionDisposeConection = true)
        {
            string strComando = "";

            //Nuevo
            if (BEObj.statusType == Entidades.StatusType.NEW)
            {
                strComando = " INSERT INTO tblstock (IdAlmacen,nombre,IdProducto,Stock) VALUES(@IdAlmacen,@nombre,@IdProducto,@Stock) ";
            }
            //Editar
            else if (BEObj.statusType == Entidades.StatusType.EDITED)
            {
                strComando = "UPDATE tblstock SET  nombre = @nombre,IdProducto = @IdProducto,Stock = @Stock WHERE IdAlmacen = @IdAlmacen ";
            }
            //Eliminar
            else if (BEObj.statusType == Entidades.StatusType.DELETED)
            {
                strComando = "DELETE FROM tblstock WHERE IdAlmacen = @IdAlmacen";
            }

            try
            {
                if (strComando != "")
                {
                    //Ejecutar comando
                    if (BEObj.statusType != Entidades.StatusType.UNCHANGED)
                    {
                        Command = GetQueryCommand(strComando);

                        // All four parameters are bound for every statement; DELETE reads only
                        // @IdAlmacen, and UPDATE uses it only in its WHERE.
                        AddInParameter(Command, "@IdAlmacen", DbType.String, BEObj.IdAlmacen);
                        AddInParameter(Command, "@nombre", DbType.String, BEObj.nombre);
                        AddInParameter(Command, "@IdProducto", DbType.String, BEObj.IdProducto);
                        AddInParameter(Command, "@Stock", DbType.Double, BEObj.stock);

                        // The status is reset only after the statement succeeds, so a failed save
                        // keeps the entity's status for a retry.
                        Command.ExecuteNonQuery();

                        //Actualizar status
                        BEObj.statusType = Entidades.StatusType.UNCHANGED;
                    }
                }


            }
            catch (Exception ex)
            {
                // The caught exception's message and its InnerException are wrapped, not the
                // caught exception itself.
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

        #region Métodos Transaccionales

        /// <summary>
        /// The int key is widened to long and passed to Search, which matches it against IdAlmacen.
        /// </summary>
        internal Entidades.Base.Stock ReturnMaster(int IdAlmacen, params Enum[] Relations)
        {
            return Search(IdAlmacen, Relations);
        }

        internal List<Entidades.Base.Stock> ReturnChild(IEnumerable<string> Keys, params Enum[] Relations)
        {
            // The IN list is built by KeysArray from Keys and compared with the Id column.
            string strSqlWhere = "SELECT * FROM tblstock WHERE Id IN " + KeysArray(Keys);

            List<Entidades.Base.Stock> lstBase = null;

            lstBase = base.SqlList<Entidades.Base.Stock>(strSqlWhere);

            if (lstBase.Count > 0 && Relations.Count() > 0)
            {
                this.LoadRelations(lstBase, Relations);
            }

            return lstBase;
        }

        #endregion

        #region AgrupaciónDatosCliente

        /// <summary>
        /// IdAlmacen at ordinal 0 is read as a string without a null check. nombre at 1, IdProducto
        /// at 2 and the quantity at 3, read as a double, keep their defaults when NULL. SELECT *
        /// must return the columns in this order.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            Entidades.Base.Stock BE = new Entidades.Base.Stock();

            BE.IdAlmacen = DR.GetString(0);

            if (!DR.IsDBNull(1)) { BE.nombre = DR.GetString(1); }
            if (!DR.IsDBNull(2)) { BE.IdProducto = DR.GetString(2); }
            if (!DR.IsDBNull(3)) { BE.stock = DR.GetDouble(3); }

            return (T)(object)BE;
        }


        protected void LoadRelations(List<Entidades.Base.Stock> Collection, params Enum[] Relations)
        {

        }

        protected void LoadRelations(Entidades.Base.Stock BEObj, params Enum[] Relations)
        {

        }

        #endregion

        #region CamposPersonalizados

        /// <summary>
        /// Listado con Ordenación y condiciones
        /// </summary>
        public List<Entidades.Base.Stock> List(string Order, string Conditions, params Enum[] Relations)
        {
            // Conditions and Order are raw SQL fragments. Conditions must not be null; an empty
            // string omits the WHERE. For example, Conditions "Stock > 0" and Order "nombre" give
            // WHERE Stock > 0 ORDER BY nombre.
            string strSqlWhere = "SELECT * FROM tblstock ";
            strSqlWhere += (Conditions.Length > 0 ? " WHERE " + Conditions : "");
            strSqlWhere += (" ORDER BY " + Order);

            List<Entidades.Base.Stock> lstBase = base.SqlList<Entidades.Base.Stock>(strSqlWhere);

            if (lstBase.Count > 0 && Relations.Count() > 0)
            {
                this.LoadRelations(lstBase, Relations);
            }

            return lstBase;
        }

        public Entidades.Base.Stock Search(long IdAlmacen, params Enum[] Relations)
        {
            // The number is appended unquoted. When SqlSearch gives back no entity, no relations
            // are loaded and null is returned.
            string strSqlWhere = "SELECT * FROM tblstock WHERE IdAlmacen = " + IdAlmacen;

            Entidades.Base.Stock BE = base.SqlSearch<Entidades.Base.Stock>(strSqlWhere);

            if (BE != null)
            {
                this.LoadRelations(BE, Relations);
            }

            return BE;
        }

        #endregion
    }
}
