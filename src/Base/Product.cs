/*
 * Reads and writes product rows in tblproductos through the DALEntity base, which supplies the
 * command, parameter, query and disposal helpers. Save picks an INSERT, UPDATE or DELETE from the
 * entity's statusType, binds the entity's fields as parameters and sets the status to UNCHANGED
 * once the statement has run. Every read builds a SQL string and passes it to SqlList or
 * SqlSearch, which turn each row into an entity through the LoadObjects override. Each SELECT must
 * therefore return its columns in the ordinal order LoadObjects reads. listAll and listByAlmacen
 * join the inventory table and take availability and sale price from it.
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
    public class Product : DALEntity
    {
        private string strConnection;

        public Product() { }

        internal Product(string ConnectionName, object Factory)
            : base(ConnectionName, Factory)
        { }

        public Product(object Factory, object Transaction)
            : base(Factory, Transaction) { }

        public Product(string strConnection) : base(strConnection) {
            this.strConnection = strConnection;
         }

        /// <summary>
        /// Persists one entity according to its statusType. NEW inserts, EDITED updates the row
        /// with the same IdProducto, and DELETED removes that row. Any other status leaves
        /// strComando empty, so no statement runs. Passing actionDisposeConection as false keeps
        /// the connection open after the call, so several saves can share it. The command is
        /// disposed in either case.
        /// </summary>
        public void Save(Entidades.Base.Product BEObj, bool actionDisposeConection = true)
        {
            string strComando = "";

            //Nuevo
            if (BEObj.statusType == Entidades.StatusType.NEW)
            {
                strComando = " INSERT INTO tblproductos (IdProducto,IdGrupo,IdMedida,IdSubGrupo,Descripcion,Descripcion2,PrecioCosto,Disponibilidad,Estado,Foto) VALUES(@IdProducto,@IdGrupo,@IdMedida,@IdSubGrupo,@Descripcion,@Descripcion2,@PrecioCosto,@Disponibilidad,@Estado,@Foto) ";
            }
            //Editar
            else if (BEObj.statusType == Entidades.StatusType.EDITED)
            {
                strComando = "UPDATE tblproductos SET  IdGrupo = @IdGrupo,IdMedida = @IdMedida,IdSubGrupo = @IdSubGrupo,Descripcion = @Descripcion,Descripcion2 = @Descripcion2,PrecioCosto = @PrecioCosto,Disponibilidad = @Disponibilidad,Estado = @Estado,Foto = @Foto WHERE IdProducto = @IdProducto ";
            }
            //Eliminar
            else if (BEObj.statusType == Entidades.StatusType.DELETED)
            {
                strComando = "DELETE FROM tblproductos WHERE IdProducto = @IdProducto";
            }

            try
            {
                if (strComando != "")
                {
                    //Ejecutar comando
                    if (BEObj.statusType != Entidades.StatusType.UNCHANGED)
                    {
                        Command = GetQueryCommand(strComando);

                        // The same ten parameters are bound for all three statements, and each
                        // statement uses only the placeholders it names, so DELETE reads just
                        // @IdProducto.
                        AddInParameter(Command, "@IdProducto", DbType.String, BEObj.IdProducto);
                        AddInParameter(Command, "@IdGrupo", DbType.String, BEObj.IdGrupo);
                        AddInParameter(Command, "@IdMedida", DbType.String, BEObj.IdMedida);
                        AddInParameter(Command, "@IdSubGrupo", DbType.String, BEObj.IdSubGrupo);
                        AddInParameter(Command, "@Descripcion", DbType.String, BEObj.descripcion);
                        AddInParameter(Command, "@Descripcion2", DbType.String, BEObj.descripcion2);
                        AddInParameter(Command, "@PrecioCosto", DbType.Double, BEObj.precioCosto);
                        AddInParameter(Command, "@Disponibilidad", DbType.Double, BEObj.disponibilidad);
                        AddInParameter(Command, "@Estado", DbType.Int32, BEObj.estado);
                        AddInParameter(Command, "@Foto", DbType.String, BEObj.Foto);

                        // The status below becomes UNCHANGED only after the statement succeeds; if
                        // execution throws, the entity keeps its status and a later Save runs the
                        // same statement again.
                        Command.ExecuteNonQuery();

                        //Actualizar status
                        BEObj.statusType = Entidades.StatusType.UNCHANGED;
                    }
                }


            }
            catch (Exception ex)
            {
                // The new exception carries the caught exception's message and that exception's
                // own InnerException, not the caught exception itself.
                throw new DALException(ex.Message, ex.InnerException);
            }
            finally
            {
                // Runs on success, on failure and on the path where no statement was built.
                DisposeCommand();
                if (actionDisposeConection)
                {
                    DisposeConnection();
                }

            }
        }

        #region Métodos Transaccionales

        /// <summary>
        /// The int key is widened to long and handed to Search, so it gets the same lookup and
        /// relation loading.
        /// </summary>
        internal Entidades.Base.Product ReturnMaster(int IdProducto, params Enum[] Relations)
        {
            return Search(IdProducto, Relations);
        }

        internal List<Entidades.Base.Product> ReturnChild(IEnumerable<string> Keys, params Enum[] Relations)
        {
            // Columns 7 and 9 are selected as literal nulls, so disponibilidad and Foto keep their
            // defaults in the returned entities. The IN list is built by KeysArray from Keys.
            string strSqlWhere = "SELECT IdProducto,IdGrupo,IdMedida,IdSubGrupo,descripcion,descripcion2,preciocosto,null,estado,null,precioventa FROM tblproductos WHERE IdProducto IN " + KeysArray(Keys);

            List<Entidades.Base.Product> lstBase = null;

            lstBase = base.SqlList<Entidades.Base.Product>(strSqlWhere);

            // Relations are applied only when rows came back and at least one relation was
            // requested.
            if (lstBase.Count > 0 && Relations.Count() > 0)
            {
                this.LoadRelations(lstBase, Relations);
            }

            return lstBase;
        }

        #endregion

        #region AgrupaciónDatosCliente

        /// <summary>
        /// Builds one entity from the current row by ordinal: 0 IdProducto, 1 to 3 the group,
        /// measure and subgroup ids, 4 and 5 the descriptions, 6 cost price, 7 availability, 8
        /// estado, 9 Foto and 10 sale price. Column 0 is read without a null check, so it must be
        /// non-null. A NULL in any other column leaves that property at its default. The double
        /// cast through object satisfies the generic return type.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            Entidades.Base.Product BE = new Entidades.Base.Product();

            BE.IdProducto = DR.GetString(0);

            if (!DR.IsDBNull(1)) { BE.IdGrupo = DR.GetString(1); }
            if (!DR.IsDBNull(2)) { BE.IdMedida = DR.GetString(2); }
            if (!DR.IsDBNull(3)) { BE.IdSubGrupo = DR.GetString(3); }
            if (!DR.IsDBNull(4)) { BE.descripcion = DR.GetString(4); }
            if (!DR.IsDBNull(5)) { BE.descripcion2 = DR.GetString(5); }
            if (!DR.IsDBNull(6)) { BE.precioCosto = DR.GetDouble(6); }
            if (!DR.IsDBNull(7)) { BE.disponibilidad = DR.GetDouble(7); }
            if (!DR.IsDBNull(8)) { BE.estado = DR.GetInt32(8); }
            if (!DR.IsDBNull(9)) { BE.Foto = DR.GetString(9); }
            if (!DR.IsDBNull(10)) { BE.precioVenta = DR.GetDouble(10); }

            return (T)(object)BE;
        }


        protected void LoadRelations(List<Entidades.Base.Product> Collection, params Enum[] Relations)
        {

        }

        protected void LoadRelations(Entidades.Base.Product BEObj, params Enum[] Relations)
        {

        }

        #endregion

        #region CamposPersonalizados

        /// <summary>
        /// Listado con Ordenación y condiciones
        /// </summary>
        public List<Entidades.Base.Product> List(string Order, string Conditions, params Enum[] Relations)
        {
            // Conditions and Order are appended as raw SQL text. Conditions must not be null; pass
            // an empty string to omit the WHERE. For Order "Descripcion" and Conditions "Estado =
            // 1", the query becomes SELECT * FROM tblproductos WHERE Estado = 1 ORDER BY
            // Descripcion. Because the query uses SELECT *, the table's column order must match
            // the ordinals LoadObjects reads.
            string strSqlWhere = "SELECT * FROM tblproductos ";
            strSqlWhere += (Conditions.Length > 0 ? " WHERE " + Conditions : "");
            strSqlWhere += (" ORDER BY " + Order);

            List<Entidades.Base.Product> lstBase = base.SqlList<Entidades.Base.Product>(strSqlWhere);

            if (lstBase.Count > 0 && Relations.Count() > 0)
            {
                this.LoadRelations(lstBase, Relations);
            }

            return lstBase;
        }

        public Entidades.Base.Product Search(long IdProducto, params Enum[] Relations)
        {
            // The id is a long, so it is appended as a bare number. Relations are loaded only when
            // SqlSearch gives back an entity; otherwise null is returned.
            string strSqlWhere = "SELECT * FROM tblproductos WHERE IdProducto = " + IdProducto;

            Entidades.Base.Product BE = base.SqlSearch<Entidades.Base.Product>(strSqlWhere);

            if (BE != null)
            {
                this.LoadRelations(BE, Relations);
            }

            return BE;
        }

        public Entidades.Base.Product SearchById(string id, params Enum[] Relations)
        {
            // The id is escaped with MySqlHelper.EscapeString and wrapped in quotes, and a null id
            // becomes an empty string. Columns 7 and 9 are literal nulls, so availability and Foto
            // stay unset.
            string strSqlWhere = "SELECT IdProducto,IdGrupo,IdMedida,IdSubGrupo,descripcion,descripcion2,preciocosto,null,estado,null,precioventa, null FROM tblproductos where IdProducto = " + "'"+MySqlHelper.EscapeString(id ?? "")+"'";

            Entidades.Base.Product BE = base.SqlSearch<Entidades.Base.Product>(strSqlWhere);

            if (BE != null)
            {
                this.LoadRelations(BE, Relations);
            }

            return BE;
        }

        public List<Entidades.Base.Product> listAll(params Enum[] Relations)
        {


            // The inner join keeps only products that have a row in tblinventarioeditorial, and a
            // product with several such rows appears once per row. Availability at ordinal 7 and
            // sale price at ordinal 10 come from the inventory row. Products with estado 0 or a
            // null description are left out.
            string strSqlWhere = "SELECT p.IdProducto,p.IdGrupo,p.IdMedida,p.IdSubGrupo,p.descripcion,p.descripcion2,p.preciocosto,inve.disponibilidad,p.estado,p.foto,inve.precioventa,inve.precioCosto ";
            strSqlWhere += "FROM tblproductos p inner join tblinventarioeditorial inve on inve.IdProducto = p.IdProducto ";
            strSqlWhere += "where p.estado <> 0 and p.descripcion is not null" ;

            List<Entidades.Base.Product> lstBase = base.SqlList<Entidades.Base.Product>(strSqlWhere);

            if (lstBase.Count > 0 && Relations.Count() > 0)
            {
                this.LoadRelations(lstBase, Relations);
            }

            return lstBase;
        }

        public List<Entidades.Base.Product> listByAlmacen(string IdAlmacen, params Enum[] Relations)
        {
            string strSqlWhere = "SELECT p.IdProducto,p.IdGrupo,p.IdMedida,p.IdSubGrupo,p.descripcion,p.descripcion2,p.preciocosto,inve.disponibilidad,p.estado,p.foto,inve.precioventa,inve.precioCosto ";
            strSqlWhere += "FROM tblproductos p inner join tblinventarioeditorial inve on inve.IdProducto = p.IdProducto ";
            // Uses the same join and filters as listAll, narrowed to one IdAlmacen. The value is
            // escaped and quoted, and null becomes an empty string.
            strSqlWhere += "where p.estado <> 0 and p.descripcion is not null and inve.IdAlmacen='"+MySqlHelper.EscapeString(IdAlmacen ?? "")+"'";

            List<Entidades.Base.Product> lstBase = base.SqlList<Entidades.Base.Product>(strSqlWhere);

            if (lstBase.Count > 0 && Relations.Count() > 0)
            {
                this.LoadRelations(lstBase, Relations);
            }

            return lstBase;
        }
        #endregion
    }
}
