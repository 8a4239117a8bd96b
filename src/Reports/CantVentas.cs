/*
 * Maps rows of the tblcantventas table, keyed by the string IdProducto, to
 * Entidades.Reports.CantVentas objects and back through the DALEntity helpers. Save picks an
 * INSERT, UPDATE or DELETE from the entity's statusType, fills its parameters and resets the
 * status. List, Search and ReturnChild build SELECT text that SqlList or SqlSearch run, calling
 * LoadObjects for each row read. Those read helpers close the shared connection afterwards unless
 * a transaction is open.
 */
namespace Data.Reports
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;

    public class CantVentas : DALEntity
    {
        private string strConnection;
        
        /// <summary>
        /// Uses the base parameterless constructor, which opens a connection from the
        /// CadenaConexion app setting.
        /// </summary>
        public CantVentas()
        {
        }
        
        internal CantVentas(string ConnectionName, object Factory)
            : base(ConnectionName, Factory)
        {
        }

        /// <summary>
        /// Runs inside the given transaction and its connection, so Save with
        /// actionDisposeConection set to true still leaves the connection open until the
        /// transaction is committed or rolled back.
        /// </summary>
        public CantVentas(object Factory, object Transaction)
            : base(Factory, Transaction)
        {
        }

        public CantVentas(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }
        
        /// <summary>
        /// Guarda el registro.
        /// </summary>
        /// <param name="BEObj">Objeto del que queremos guardar.</param>
        /// <param name="actionDisposeConection">parameter for dispose or close</param>
        public void Save(Entidades.Reports.CantVentas BEObj, bool actionDisposeConection = true)
        {
            string strQuery = "";
            // New inserts all four columns; Update rewrites the name, price and quantity but never
            // IdProducto, which only selects the row; Delete removes the row by IdProducto.
            if (BEObj.statusType == Entidades.StatusType.New)
            {
                strQuery = " INSERT INTO tblcantventas (IdProducto,NombreProduct,PrecioProduct,Cantidad) VALUES(@IdProducto,@NombreProduct,@PrecioProduct,@Cantidad) ";
            }
            else if (BEObj.statusType == Entidades.StatusType.Update)
            {
                strQuery = "UPDATE tblcantventas SET  NombreProduct = @NombreProduct,PrecioProduct = @PrecioProduct,Cantidad = @Cantidad WHERE IdProducto = @IdProducto ";
            }
            else if (BEObj.statusType == Entidades.StatusType.Delete)
            {
                strQuery = "DELETE FROM tblcantventas WHERE IdProducto = @IdProducto";
            }

            try
            {
                // A status of Nothing skips the database entirely, although the finally block
                // still runs.
                if (BEObj.statusType != Entidades.StatusType.Nothing)
                {
                    Command = GetQueryCommand(strQuery);
                    AddInParameter(Command, "@IdProducto", DbType.String, BEObj.IdProducto);
                    AddInParameter(Command, "@NombreProduct", DbType.String, BEObj.NombreProduct);
                    // Price is sent as Decimal and quantity as Int32, matching the GetDecimal and
                    // GetInt32 reads in LoadObjects.
                    AddInParameter(Command, "@PrecioProduct", DbType.Decimal, BEObj.PrecioProduct);
                    AddInParameter(Command, "@Cantidad", DbType.Int32, BEObj.Cantidad);
                    Command.ExecuteNonQuery();
                    // Resetting the status to Nothing makes a repeated Save of the same object do
                    // nothing rather than insert the product a second time.
                    BEObj.statusType = Entidades.StatusType.Nothing;
                }
            }
            catch (Exception ex)
            {
                throw new DALException(ex.Message, ex.InnerException);
            }
            finally
            {

                // Setting actionDisposeConection to false keeps the connection open so a batch of
                // Saves can share it.
                DisposeCommand();
                if (actionDisposeConection)
                    DisposeConnection();
            }
        }

        /// <summary>
        /// The keys are product codes, so the lookup passes the string straight to Search.
        /// </summary>
        internal Entidades.Reports.CantVentas ReturnMaster(string IdProducto, params Enum[] Relations)
        {
            return Search(IdProducto, Relations);
        }

        internal List<Entidades.Reports.CantVentas> ReturnChild(IEnumerable<string> Keys, params Enum[] Relations)
        {
            // KeysArray escapes and single-quotes each key, so A1 and B2 become IN ('A1','B2').
            string strQuery = "SELECT * FROM tblcantventas WHERE IdProducto IN " + KeysArray(Keys);
            List<Entidades.Reports.CantVentas> Collection = null;
            Collection = SqlList<Entidades.Reports.CantVentas>(strQuery);

            if (Collection.Count > 0 && Relations.Count() > 0)
                LoadRelations(Collection, Relations);

            return Collection;
        }

        /// <summary>
        /// Columns are read by position 0 to 3. IdProducto at position 0 must not be NULL, and a
        /// NULL in any other column keeps that property's default.
        /// </summary>
        protected override T LoadObjects<T>(MySql.Data.MySqlClient.MySqlDataReader DR)
        {
            Entidades.Reports.CantVentas obj = new Entidades.Reports.CantVentas();
            obj.IdProducto = DR.GetString(0);
            if (!DR.IsDBNull(1))
                obj.NombreProduct = DR.GetString(1);
            if (!DR.IsDBNull(2))
                obj.PrecioProduct = DR.GetDecimal(2);
            if (!DR.IsDBNull(3))
                obj.Cantidad = DR.GetInt32(3);
            return (T)(object)obj;
        }

        protected void LoadRelations(List<Entidades.Reports.CantVentas> Collection, params Enum[] Relations)
        {            
        }

        protected void LoadRelations(Entidades.Reports.CantVentas BEObj, params Enum[] Relations)
        {
        }

        /// <summary>
        /// Busca un registro especifico por condicion
        /// </summary>
        /// <param name="Order">Orden del registro</param>
        /// <param name="Conditions">Condicion de la busqueda</param>
        /// <param name="Relations">Relaciones desarrolladas en el objeto</param>
        /// <returns>Obj</returns>
        public List<Entidades.Reports.CantVentas> List(string Order, string Conditions, params Enum[] Relations)
        {
            string strQuery = "SELECT * FROM tblcantventas ";

            // Conditions is inserted as raw SQL text and must not be null; an empty string means
            // no WHERE clause.
            strQuery += ((Conditions.Length > 0) ? " WHERE " + Conditions : "");

            strQuery += " ORDER BY " + Order;

            List<Entidades.Reports.CantVentas> Collection = SqlList<Entidades.Reports.CantVentas>(strQuery);
            if (Collection.Count > 0 && Relations.Count() > 0)
                LoadRelations(Collection, Relations);


            return Collection;
        }
        
        /// <summary>
        /// Busqueda por llave principal
        /// </summary>
        /// <param name="IdProducto">ID Principal</param>
        /// <param name="Relations">Relaciones desarrolladas en el objeto</param>
        /// <returns>Objeto a retornar</returns>
        public Entidades.Reports.CantVentas Search(string IdProducto, params Enum[] Relations)
        {
            // The code is escaped with MySqlHelper.EscapeString and quoted, and a null IdProducto
            // becomes an empty string, so Search(null) looks for IdProducto = ''.
            string strQuery = "SELECT * FROM tblcantventas WHERE IdProducto = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(IdProducto ?? "") + "'";

            // Only the first matching row is mapped; when nothing matches, null is returned and
            // the relation hook is skipped.
            Entidades.Reports.CantVentas obj = SqlSearch<Entidades.Reports.CantVentas>(strQuery);
            if (obj != null)
                LoadRelations(obj, Relations);

            return obj;
        }
    }
}
