/*
 * Reads and writes product photo rows in tblproductolocal, each keyed by an integer Id and linked
 * to a product through IdProducto. Save maps the entity's statusType to an INSERT, UPDATE or
 * DELETE and binds Id, IdProducto and Foto. Reads build SQL strings that SqlList or SqlSearch turn
 * into entities through LoadObjects. Foto is written and read as a plain string.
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
    public class ProductoFoto : DALEntity
    {
        private string strConnection;

        public ProductoFoto() { }

        internal ProductoFoto(string ConnectionName, object Factory)
            : base(ConnectionName, Factory)
        { }

        public ProductoFoto(object Factory, object Transaction)
            : base(Factory, Transaction) { }

        public ProductoFoto(string strConnection) : base(strConnection) {
            this.strConnection = strConnection;
         }

        /// <summary>
        /// NEW inserts a row. EDITED rewrites IdProducto and Foto for the row with the same Id, and
        /// DELETED removes that Id. Any other status leaves the command empty, so nothing runs. The
        /// command is disposed in every case, and the connection too unless actionDisposeConection
        /// is false.
        /// </summary>
        public void Save(Entidades.Base.ProductoFoto BEObj, bool actionDisposeConection = true)
        {
            string strComando = "";

            //Nuevo
            if (BEObj.statusType == Entidades.StatusType.NEW)
            {
                strComando = " INSERT INTO tblproductolocal (Id,IdProducto,Foto) VALUES(@Id,@IdProducto,@Foto) ";
            }
            //Editar
            else if (BEObj.statusType == Entidades.StatusType.EDITED)
            {
                strComando = "UPDATE tblproductolocal SET  IdProducto = @IdProducto,Foto = @Foto WHERE Id = @Id ";
            }
            //Eliminar
            else if (BEObj.statusType == Entidades.StatusType.DELETED)
            {
                strComando = "DELETE FROM tblproductolocal WHERE Id = @Id";
            }

            try
            {
                if (strComando != "")
                {
                    //Ejecutar comando
                    if (BEObj.statusType != Entidades.StatusType.UNCHANGED)
                    {
                        Command = GetQueryCommand(strComando);

                        // All three parameters are bound for every statement; DELETE reads only
                        // @Id.
                        AddInParameter(Command, "@Id", DbType.Int32, BEObj.Id);
                        AddInParameter(Command, "@IdProducto", DbType.String, BEObj.IdProducto);
                        AddInParameter(Command, "@Foto", DbType.String, BEObj.Foto);

                        // The status is reset only after a successful execute, so an entity whose
                        // save throws keeps its status.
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
        /// The int Id is widened to long and looked up by Search.
        /// </summary>
        internal Entidades.Base.ProductoFoto ReturnMaster(int Id, params Enum[] Relations)
        {
            return Search(Id, Relations);
        }

        internal List<Entidades.Base.ProductoFoto> ReturnChild(IEnumerable<string> Keys, params Enum[] Relations)
        {
            // The IN list is built by KeysArray from Keys. SELECT * relies on the columns arriving
            // as Id, IdProducto and Foto, the order LoadObjects reads.
            string strSqlWhere = "SELECT * FROM tblproductolocal WHERE Id IN " + KeysArray(Keys);

            List<Entidades.Base.ProductoFoto> lstBase = null;

            lstBase = base.SqlList<Entidades.Base.ProductoFoto>(strSqlWhere);

            if (lstBase.Count > 0 && Relations.Count() > 0)
            {
                this.LoadRelations(lstBase, Relations);
            }

            return lstBase;
        }

        #endregion

        #region AgrupaciónDatosCliente

        /// <summary>
        /// Id at ordinal 0 is read as Int32 without a null check. A NULL IdProducto or Foto leaves
        /// that property at its default.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            Entidades.Base.ProductoFoto BE = new Entidades.Base.ProductoFoto();

            BE.Id = DR.GetInt32(0);

            if (!DR.IsDBNull(1)) { BE.IdProducto = DR.GetString(1); }
            if (!DR.IsDBNull(2)) { BE.Foto = DR.GetString(2); }

            return (T)(object)BE;
        }


        protected void LoadRelations(List<Entidades.Base.ProductoFoto> Collection, params Enum[] Relations)
        {

        }

        protected void LoadRelations(Entidades.Base.ProductoFoto BEObj, params Enum[] Relations)
        {

        }

        #endregion

        #region CamposPersonalizados

        /// <summary>
        /// Listado con Ordenación y condiciones
        /// </summary>
        public List<Entidades.Base.ProductoFoto> List(string Order, string Conditions, params Enum[] Relations)
        {
            // Conditions and Order are raw SQL fragments. Conditions must not be null; an empty
            // string skips the WHERE. For example, Conditions "IdProducto = 'X'" and Order "Id"
            // give WHERE IdProducto = 'X' ORDER BY Id.
            string strSqlWhere = "SELECT * FROM tblproductolocal ";
            strSqlWhere += (Conditions.Length > 0 ? " WHERE " + Conditions : "");
            strSqlWhere += (" ORDER BY " + Order);

            List<Entidades.Base.ProductoFoto> lstBase = base.SqlList<Entidades.Base.ProductoFoto>(strSqlWhere);

            if (lstBase.Count > 0 && Relations.Count() > 0)
            {
                this.LoadRelations(lstBase, Relations);
            }

            return lstBase;
        }

        public Entidades.Base.ProductoFoto Search(long Id, params Enum[] Relations)
        {
            // The numeric Id is appended unquoted. Relations are loaded only when an entity comes
            // back; otherwise null is returned.
            string strSqlWhere = "SELECT * FROM tblproductolocal WHERE Id = " + Id;

            Entidades.Base.ProductoFoto BE = base.SqlSearch<Entidades.Base.ProductoFoto>(strSqlWhere);

            if (BE != null)
            {
                this.LoadRelations(BE, Relations);
            }

            return BE;
        }

        #endregion
    }
}
