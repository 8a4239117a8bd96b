/*
 * Persists and queries the price rows of TBLTIPOPRECIOS as Entidades.Base.ListaPrecioProducto
 * objects on top of DALEntity. Save chooses INSERT, UPDATE or DELETE from statusType, binds eight
 * parameters, executes once and sets the entity back to Standby. The lookup methods compose SELECT
 * text for SqlList or SqlSearch. LoadObjects maps each row by column position, including costo and
 * factorA to factorC, which Save never writes. ListAll and listAllByIdAlmacen keep only rows whose
 * estado is not 0, and the second also restricts the rows to one IdAlmacen.
 */
using Entidades;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Data.Base
{
    public class ListaPrecioProducto : DALEntity
    {
        /// <summary>
        /// Set only by the single-string constructor; the other constructors leave it null.
        /// </summary>
        string strConnection;

        public ListaPrecioProducto() { }

        internal ListaPrecioProducto(string ConnectionName, object Factory) : base(ConnectionName, Factory) { }

        public ListaPrecioProducto(object Factory, object Transaction) : base(Factory, Transaction) { }

        public ListaPrecioProducto(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }

        /// <summary>
        /// Passing actionDisposeConection as false leaves the connection open for further calls on
        /// it; the default closes it once the write finishes or fails.
        /// </summary>
        public void Save(Entidades.Base.ListaPrecioProducto BEObj, bool actionDisposeConection = true)
        {
            string SqlSentence = string.Empty;
            // Insert
            if (BEObj.statusType == StatusType.Create)
            {
                // The INSERT names its columns, so their order does not need to match the table's.
                // It leaves out costo and factorA to factorC, which then take whatever the table
                // assigns to columns that are not listed.
                SqlSentence = " INSERT INTO tbltipoprecios (IdTipo,IdAlmacen,IdProducto,Tipo,Descripcion,Cantidad,Precio,Estado) VALUES(@IdTipo,@IdAlmacen,@IdProducto,@Tipo,@Descripcion,@Cantidad,@Precio,@Estado) ";
            }
            else if (BEObj.statusType == StatusType.Update)
            {
                // Every listed column is overwritten for the row matching IdTipo; costo and the
                // three factors keep their stored values, and IdTipo itself cannot be changed this
                // way.
                SqlSentence = "UPDATE tbltipoprecios SET  IdAlmacen = @IdAlmacen,IdProducto = @IdProducto,Tipo = @Tipo,Descripcion = @Descripcion,Cantidad = @Cantidad,Precio = @Precio,Estado = @Estado WHERE IdTipo = @IdTipo ";
            }
            else if (BEObj.statusType == StatusType.Delete)
            {
                SqlSentence = "DELETE FROM tbltipoprecios WHERE IdTipo = @IdTipo";
            }
            try
            {
                // Standby means nothing is pending, so no command is built and only the finally
                // block runs.
                if (BEObj.statusType != StatusType.Standby)
                {
                    Command = this.GetQueryCommand(SqlSentence);
                    AddInParameter(Command, "@IdTipo", DbType.Int32, BEObj.idTipo);
                    // Both ids are bound as strings, matching the GetString reads in LoadObjects,
                    // while cantidad and precio are bound as Decimal. All eight parameters are
                    // bound even for DELETE.
                    AddInParameter(Command, "@IdAlmacen", DbType.String, BEObj.idAlmacen);
                    AddInParameter(Command, "@IdProducto", DbType.String, BEObj.idProducto);
                    AddInParameter(Command, "@Tipo", DbType.Int32, BEObj.tipo);
                    AddInParameter(Command, "@Descripcion", DbType.String, BEObj.descripcion);
                    AddInParameter(Command, "@Cantidad", DbType.Decimal, BEObj.cantidad);
                    AddInParameter(Command, "@Precio", DbType.Decimal, BEObj.precio);
                    AddInParameter(Command, "@Estado", DbType.Int32, BEObj.estado);

                    Command.ExecuteNonQuery();
                    // The status is reset only after a successful execute; a failing statement
                    // leaves the entity's status unchanged.
                    BEObj.statusType = StatusType.Standby;
                }
            }
            catch (Exception Ex)
            {

                // Only the caught exception's message and its InnerException are passed on, not
                // the caught exception itself.
                throw new DALException(Ex.Message, Ex.InnerException);
            }
            finally
            {
                //************************************************
                //*** Termina siempre la instancia del comando ***
                //************************************************
                DisposeCommand();
                //************************************************
                //*** Cierra la conexión si actionDispose=true  ***
                //*** Aplica para este tipo de persistencia     ***
                //************************************************
                if (actionDisposeConection) DisposeConnection();
            }
        }

        /// <summary>
        /// The int key widens to long for Search, which also handles relation loading.
        /// </summary>
        internal Entidades.Base.ListaPrecioProducto ReturnMaster(int IdTipo, params Enum[] Relations)
        {
            return this.Search(IdTipo, Relations);
        }

        internal List<Entidades.Base.ListaPrecioProducto> ReturnChild(IEnumerable<Int64> Keys, params Enum[] Relations)
        {
            // The keys here are Int64 values, and KeysArray's text is placed directly after IN, so
            // it has to form a parenthesized list.
            string SqlSentence = "SELECT * FROM TBLTIPOPRECIOS WHERE IdTipo IN " + KeysArray(Keys);
            List<Entidades.Base.ListaPrecioProducto> List = null;
            List = this.SqlList<Entidades.Base.ListaPrecioProducto>(SqlSentence);

            //****************************************************
            //*** Se carga tantas veces se haya definido enums ***
            //****************************************************
            if (List.Count > 0 && Relations.Count() > 0) LoadRelations(List, Relations);
            return List;
        }

        /// <summary>
        /// Reads by ordinal in the table's physical column order, which differs from the INSERT
        /// list: costo is at 6, estado at 7, tipo at 8 and factorA to factorC at 9 to 11.
        /// Reordering the table's columns would shift every read after the changed position.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            Entidades.Base.ListaPrecioProducto Entidad = new Entidades.Base.ListaPrecioProducto();

            // The key is read without a null check; every other column that is NULL leaves the
            // entity's default value in place.
            Entidad.idTipo = DR.GetInt32(0);

            if (!DR.IsDBNull(1)) Entidad.idAlmacen = DR.GetString(1);

            if (!DR.IsDBNull(2)) Entidad.idProducto = DR.GetString(2);

            if (!DR.IsDBNull(3)) Entidad.descripcion = DR.GetString(3);

            if (!DR.IsDBNull(4)) Entidad.cantidad = DR.GetDecimal(4);

            if (!DR.IsDBNull(5)) Entidad.precio = DR.GetDecimal(5);

            // costo and the three factors are loaded even though Save never writes them, so they
            // show whatever the database holds.
            if (!DR.IsDBNull(6)) Entidad.costo = DR.GetDecimal(6);


            if (!DR.IsDBNull(7)) Entidad.estado = DR.GetInt32(7);

            if (!DR.IsDBNull(8)) Entidad.tipo = DR.GetInt32(8);

            if (!DR.IsDBNull(9)) Entidad.factorA = DR.GetDecimal(9);

            if (!DR.IsDBNull(10)) Entidad.factorB = DR.GetDecimal(10);

            if (!DR.IsDBNull(11)) Entidad.factorC = DR.GetDecimal(11);


            // The cast through object returns the concrete entity as T and throws
            // InvalidCastException for an unrelated T.
            return (T)(object)Entidad;
        }

        protected void LoadRelations(List<Entidades.Base.ListaPrecioProducto> Collection, params Enum[] Relations)
        {
        }

        protected void LoadRelations(Entidades.Base.ListaPrecioProducto BEObj, params Enum[] Relations)
        {
        }
        //***********************
        //*** Métodos Públicos***
        //***********************

        public List<Entidades.Base.ListaPrecioProducto> List(string Order, string Conditions, params Enum[] Relations)
        {
            string SqlSentence = "SELECT * FROM TBLTIPOPRECIOS ";
            // Conditions must not be null because .Length is read; an empty string omits WHERE.
            // For example, Conditions "estado = 1" and Order "Precio" give SELECT * FROM
            // TBLTIPOPRECIOS  WHERE estado = 1 ORDER BY Precio.
            SqlSentence += Conditions.Length > 0 ? " WHERE " + Conditions : "";
            // ORDER BY is always appended, so Order must name at least one column.
            SqlSentence = SqlSentence + " ORDER BY " + Order;
            List<Entidades.Base.ListaPrecioProducto> List = this.SqlList<Entidades.Base.ListaPrecioProducto>(SqlSentence);
            //*******************************************************************************************
            //*** Se carga tantas veces se haya definido enums y si la lista no quedo en 0, lo cual no ***
            //*** haria el llamado correcto    ***
            //*******************************************************************************************
            if (List.Count > 0 && Relations.Count() > 0) LoadRelations(List, Relations);
            return List;
        }

        //***************************
        //*** Métodos sobrecargados *
        //***************************
        public Entidades.Base.ListaPrecioProducto Search(long IdTipo, params Enum[] Relations)
        {
            // The long id is appended as decimal text; an id of 12 gives WHERE IdTipo = 12.
            string SqlSentence = "SELECT * FROM TBLTIPOPRECIOS WHERE IdTipo = " + IdTipo;
            Entidades.Base.ListaPrecioProducto BE = this.SqlSearch<Entidades.Base.ListaPrecioProducto>(SqlSentence);

            // A null result is returned without loading relations.
            if (BE != null) this.LoadRelations(BE, Relations);

            return BE;
        }
        
        public List<Entidades.Base.ListaPrecioProducto> ListAll(params Enum[] Relations)
        {
            
            // The comparison excludes rows whose estado is 0, and also rows whose estado is NULL,
            // because NULL <> 0 is not true in SQL.
            string SqlSentence = "SELECT * FROM TBLTIPOPRECIOS WHERE estado <> 0";
            List<Entidades.Base.ListaPrecioProducto> List = this.SqlList<Entidades.Base.ListaPrecioProducto>(SqlSentence);
            //*******************************************************************************************
            //*** Se carga tantas veces se haya definido enums y si la lista no quedo en 0, lo cual no ***
            //*** haria el llamado correcto    ***
            //*******************************************************************************************
            if (List.Count > 0 && Relations.Count() > 0) LoadRelations(List, Relations);
            return List;
        }

        /// <summary>
        /// Unlike the other list methods, this one takes no relations and loads none.
        /// </summary>
        public List<Entidades.Base.ListaPrecioProducto> listAllByIdAlmacen(string IdAlmacen) {
            // MySqlHelper.EscapeString escapes special characters in the value before it is placed
            // between the single quotes. A null IdAlmacen becomes an empty string first, so it
            // matches rows whose IdAlmacen is ''.
            string SqlSentence = " SELECT * FROM TBLTIPOPRECIOS where estado <> 0 and IdAlmacen ='" + MySqlHelper.EscapeString(IdAlmacen ?? string.Empty) + "' ";
            return this.SqlList<Entidades.Base.ListaPrecioProducto>(SqlSentence);            
        }
    }
}
