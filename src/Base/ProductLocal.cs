/*
 * Reads and writes branch-level product rows in tblproductoslocal through the DALEntity helpers.
 * Save chooses a statement from the entity's statusType and binds one of two parameter sets: the
 * insert set, or an update set that adds IdAlmacen and the sync fields. Reads build SQL strings
 * that SqlList or SqlSearch map through LoadObjects by column ordinal. The requiredImage field is
 * state shared between the read methods and LoadObjects. ReturnChild and lstProducts set it before
 * querying, and LoadObjects reads it to decide whether column 10 is turned into Base64 image text.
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
    public class ProductLocal : DALEntity
    {
        private string strConnection;
        /// <summary>
        /// Set by ReturnChild and lstProducts and read by LoadObjects. Nothing in this class resets
        /// it, so once it is true it stays true for later reads on the same instance, including
        /// SearchById.
        /// </summary>
        private bool requiredImage;

        public ProductLocal() { }

        internal ProductLocal(string ConnectionName, object Factory)
            : base(ConnectionName, Factory)
        { }

        public ProductLocal(object Factory, object Transaction)
            : base(Factory, Transaction) { }

        public ProductLocal(string strConnection) : base(strConnection) {
            this.strConnection = strConnection;
         }

        /// <summary>
        /// Persists one entity according to statusType. NEW runs the INSERT, EDITED runs the UPDATE
        /// keyed by IdProducto, and DELETED runs the DELETE by IdProducto. Any other status runs
        /// nothing, but the command is still disposed, and the connection too unless
        /// actionDisposeConection is false.
        /// </summary>
        public void Save(Entidades.Base.ProductLocal BEObj, bool actionDisposeConection = true)
        {
            string strComando = "";

            //Nuevo
            if (BEObj.statusType == Entidades.StatusType.NEW)
            {
                strComando = " INSERT INTO tblproductoslocal (IdProducto,IdSucursal,IdGrupo,IdComanda,Descripcion,PrecioVenta,PrecioCosto,Estado,Impresora) VALUES(@IdProducto,@IdSucursal,@IdGrupo,@IdComanda,@Descripcion,@PrecioVenta,@PrecioCosto,@Estado,@Impresora) ";
            }
            //Editar
            else if (BEObj.statusType == Entidades.StatusType.EDITED)
            {
                strComando = "UPDATE tblproductoslocal SET  IdSucursal = @IdSucursal,IdGrupo = @IdGrupo,IdComanda = @IdComanda, IdAlmacen = @IdAlmacen, Descripcion = @Descripcion,PrecioVenta = @PrecioVenta,PrecioCosto = @PrecioCosto,Estado = @Estado,FechaSync = @FechaSync,ObservacionSync = @ObservacionSync,IdUsuarioSync = @IdUsuarioSync WHERE IdProducto = @IdProducto ";
            }
            //Eliminar
            else if (BEObj.statusType == Entidades.StatusType.DELETED)
            {
                strComando = "DELETE FROM tblproductoslocal WHERE IdProducto = @IdProducto";
            }

            try
            {
                if (BEObj.statusType == Entidades.StatusType.NEW)
                {
                    //Ejecutar comando
                    if (BEObj.statusType != Entidades.StatusType.UNCHANGED)
                    {
                        // The insert binds nine parameters; IdAlmacen and the sync fields are not
                        // written when a row is created.
                        Command = GetQueryCommand(strComando);

                        AddInParameter(Command, "@IdProducto", DbType.String, BEObj.IdProducto);
                        AddInParameter(Command, "@IdSucursal", DbType.String, BEObj.IdSucursal);
                        AddInParameter(Command, "@IdGrupo", DbType.String, BEObj.IdGrupo);
                        AddInParameter(Command, "@IdComanda", DbType.String, BEObj.IdComanda);
                        AddInParameter(Command, "@Descripcion", DbType.String, BEObj.Descripcion);
                        AddInParameter(Command, "@PrecioVenta", DbType.Double, BEObj.PrecioVenta);
                        AddInParameter(Command, "@PrecioCosto", DbType.Double, BEObj.PrecioCosto);
                        AddInParameter(Command, "@Estado", DbType.Int32, BEObj.Estado);
                        AddInParameter(Command, "@Impresora", DbType.String, BEObj.Impresora);

                        Command.ExecuteNonQuery();

                        //Actualizar status
                        BEObj.statusType = Entidades.StatusType.UNCHANGED;
                    }
                }

                else if (BEObj.statusType == Entidades.StatusType.EDITED || BEObj.statusType == Entidades.StatusType.DELETED)
                {
                    //Ejecutar comando
                    if (BEObj.statusType != Entidades.StatusType.UNCHANGED)
                    {
                        // UPDATE and DELETE share this set of twelve parameters, and DELETE uses
                        // only @IdProducto. FechaSync is bound as DbType.DateTime and the other
                        // sync fields as strings.
                        Command = GetQueryCommand(strComando);

                        AddInParameter(Command, "@IdProducto", DbType.String, BEObj.IdProducto);
                        AddInParameter(Command, "@IdSucursal", DbType.String, BEObj.IdSucursal);
                        AddInParameter(Command, "@IdGrupo", DbType.String, BEObj.IdGrupo);
                        AddInParameter(Command, "@IdComanda", DbType.String, BEObj.IdComanda);
                        AddInParameter(Command, "@IdAlmacen", DbType.String, BEObj.IdAlmacen);
                        AddInParameter(Command, "@Descripcion", DbType.String, BEObj.Descripcion);
                        AddInParameter(Command, "@PrecioVenta", DbType.Double, BEObj.PrecioVenta);
                        AddInParameter(Command, "@PrecioCosto", DbType.Double, BEObj.PrecioCosto);
                        AddInParameter(Command, "@Estado", DbType.Int32, BEObj.Estado);
                        AddInParameter(Command, "@ObservacionSync", DbType.String, BEObj.ObservacionSync);
                        AddInParameter(Command, "@FechaSync", DbType.DateTime, BEObj.FechaSync);
                        AddInParameter(Command, "@IdUsuarioSync", DbType.String, BEObj.IdUsuarioSync);

                        // As in the insert branch, the status is reset only after the statement
                        // succeeds, so a failed save can be retried with the same status.
                        Command.ExecuteNonQuery();

                        //Actualizar status
                        BEObj.statusType = Entidades.StatusType.UNCHANGED;
                    }
                }


            }
            catch (Exception ex)
            {
                // Wraps the caught exception's message and its InnerException; the caught
                // exception itself is not kept as the inner one.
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
        /// The int key is widened to long and resolved by Search.
        /// </summary>
        internal Entidades.Base.ProductLocal ReturnMaster(int IdProducto, params Enum[] Relations)
        {
            return Search(IdProducto, Relations);
        }

        internal List<Entidades.Base.ProductLocal> ReturnChild(IEnumerable<string> Keys,bool requireImage = false ,params Enum[] Relations)
        {
            // requireImage comes before the params array, so a caller who passes relations must
            // also pass it explicitly. Storing it here before SqlList runs is what makes
            // LoadObjects decode the foto column for these rows.
            requiredImage = requireImage;
            // The inner join with tblcomandalocal keeps only products whose comanda row exists and
            // supplies Impresora at ordinal 9 from that row. The IN list is built by KeysArray
            // from Keys.
            string strSqlWhere = " SELECT p.IdProducto,p.IdSucursal,p.IdGrupo,p.IdComanda,p.IdAlmacen,p.descripcion,p.PrecioVenta,p.PrecioCosto,p.estado,c.Impresora,p.foto FROM tblproductoslocal p INNER JOIN tblcomandalocal c on c.IdComanda = p.IdComanda where p.IdComanda is not null and p.IdProducto IN " + KeysArray(Keys);

            List<Entidades.Base.ProductLocal> lstBase = null;

            lstBase = base.SqlList<Entidades.Base.ProductLocal>(strSqlWhere);

            if (lstBase.Count > 0 && Relations.Count() > 0)
            {
                this.LoadRelations(lstBase, Relations);
            }

            return lstBase;
        }

        #endregion

        #region AgrupaciónDatosCliente

        /// <summary>
        /// Maps one row by ordinal: 0 IdProducto, 1 to 4 the branch, group, comanda and warehouse
        /// ids, 5 description, 6 sale price, 7 cost price, 8 estado, 9 printer and 10 image. Column
        /// 0 is read without a null check. A NULL in any other column leaves the property at its
        /// default.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {

            Entidades.Base.ProductLocal BE = new Entidades.Base.ProductLocal();

            BE.IdProducto = DR.GetString(0);

            if (!DR.IsDBNull(1)) { BE.IdSucursal = DR.GetString(1); }
            if (!DR.IsDBNull(2)) { BE.IdGrupo = DR.GetString(2); }
            if (!DR.IsDBNull(3)) { BE.IdComanda = DR.GetString(3); }
            if (!DR.IsDBNull(4)) { BE.IdAlmacen = DR.GetString(4); }
            if (!DR.IsDBNull(5)) { BE.Descripcion = DR.GetString(5); }
            if (!DR.IsDBNull(6)) { BE.PrecioVenta = DR.GetDouble(6); }
            if (!DR.IsDBNull(7)) { BE.PrecioCosto = DR.GetDouble(7); }
            if (!DR.IsDBNull(8)) { BE.Estado = DR.GetInt32(8); }
            if (!DR.IsDBNull(9)) { BE.Impresora = DR.GetString(9); }
            // The image is read only when requiredImage is set. The column value is cast to a byte
            // array and stored as Base64 text, so bytes 0x01 0x02 0x03 become "AQID". When the
            // flag is false, or the column is NULL, Foto keeps its default.
            if (requiredImage && !DR.IsDBNull(10)) { BE.Foto = Convert.ToBase64String((byte[])DR[10]); }

            return (T)(object)BE;
        }


        protected void LoadRelations(List<Entidades.Base.ProductLocal> Collection, params Enum[] Relations)
        {

        }

        protected void LoadRelations(Entidades.Base.ProductLocal BEObj, params Enum[] Relations)
        {

        }

        #endregion

        #region CamposPersonalizados

        /// <summary>
        /// Listado con Ordenación y condiciones
        /// </summary>
        public List<Entidades.Base.ProductLocal> List(string Order, string Conditions, params Enum[] Relations)
        {
            // Conditions and Order are appended as raw SQL. Conditions must not be null; an empty
            // string omits the WHERE. For Conditions "Estado = 1" and Order "Descripcion", the
            // query ends WHERE Estado = 1 ORDER BY Descripcion. With SELECT *, the table's column
            // order has to match the ordinals in LoadObjects.
            string strSqlWhere = "SELECT * FROM tblproductoslocal ";
            strSqlWhere += (Conditions.Length > 0 ? " WHERE " + Conditions : "");
            strSqlWhere += (" ORDER BY " + Order);

            List<Entidades.Base.ProductLocal> lstBase = base.SqlList<Entidades.Base.ProductLocal>(strSqlWhere);

            if (lstBase.Count > 0 && Relations.Count() > 0)
            {
                this.LoadRelations(lstBase, Relations);
            }

            return lstBase;
        }

        public Entidades.Base.ProductLocal Search(long IdProducto, params Enum[] Relations)
        {
            // The long id is appended unquoted. Relations are loaded only when SqlSearch gives
            // back an entity; otherwise null is returned.
            string strSqlWhere = "SELECT * FROM tblproductoslocal WHERE IdProducto = " + IdProducto;

            Entidades.Base.ProductLocal BE = base.SqlSearch<Entidades.Base.ProductLocal>(strSqlWhere);

            if (BE != null)
            {
                this.LoadRelations(BE, Relations);
            }

            return BE;
        }

        public Entidades.Base.ProductLocal SearchById(string IdProducto, params Enum[] Relations)
        {
            // Returns only an active product (estado = 1) whose comanda row exists. The id is
            // escaped and quoted, and null becomes an empty string. This method does not set
            // requiredImage, so whether column 10 is decoded depends on the flag's value left by
            // an earlier call on this instance.
            string strSqlWhere = "SELECT " +
                                    "p.IdProducto" +
                                    ",p.IdSucursal" +
                                    ",p.IdGrupo" +
                                    ",p.IdComanda" +
                                    ",p.IdAlmacen" +
                                    ",p.descripcion" +
                                    ",p.PrecioVenta" +
                                    ",p.PrecioCosto" +
                                    ",p.estado" +
                                    ",c.Impresora" +
                                    ",p.foto " +
                                    "FROM " +
                                    "tblproductoslocal p " +
                                    "INNER JOIN " +
                                    "tblcomandalocal c on c.IdComanda = p.IdComanda " +
                                    "WHERE p.IdComanda is not null and p.estado = 1 and p.IdProducto =" + "'" + MySqlHelper.EscapeString(IdProducto ?? "") + "'";

            Entidades.Base.ProductLocal BE = base.SqlSearch<Entidades.Base.ProductLocal>(strSqlWhere);

            if (BE != null)
            {
                this.LoadRelations(BE, Relations);
            }

            return BE;
        }

        public List<Entidades.Base.ProductLocal> lstProducts(string Conditions, params Enum[] Relations)
        {
            // Set before the query runs so LoadObjects decodes the image for every row in this
            // list.
            requiredImage = true;
            // Conditions supplies the text placed after p.estado =. For example, "1" yields WHERE
            // p.IdComanda is not null and p.estado = 1, and anything after the value is appended
            // as raw SQL. Impresora again comes from the joined comanda row.
            string strSqlWhere = "SELECT " +
                                    "p.IdProducto" +
                                    ",p.IdSucursal" +
                                    ",p.IdGrupo" +
                                    ",p.IdComanda" +
                                    ",p.IdAlmacen" +
                                    ",p.descripcion" +
                                    ",p.PrecioVenta" +
                                    ",p.PrecioCosto" +
                                    ",p.estado" +
                                    ",c.Impresora" +
                                    ",p.foto " +
                                    "FROM " +
                                    "tblproductoslocal p " +
                                    "INNER JOIN " +
                                    "tblcomandalocal c on c.IdComanda = p.IdComanda " +
                                    "WHERE p.IdComanda is not null and p.estado = " + (Conditions == null ? "" : Conditions);

            

            return base.SqlList<Entidades.Base.ProductLocal>(strSqlWhere);
        }
        #endregion
    }
}
