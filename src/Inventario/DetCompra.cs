namespace Data.Inventario
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using MySql.Data.MySqlClient;
    using BEInventario = Entidades.Inventario;

    /// <summary>
    /// DetCompra is responsable for accessing the database server
    /// for implementing the functionalities of a purchase detail
    /// </summary>
    public class DetCompra : DALEntity
    {
        private string strConnection;

        /// <summary>
        /// Inicializa una nueva instancia de la clase DetCompra.
        /// </summary>
        public DetCompra()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the DetCompra class
        /// </summary>
        /// <param name="ConnectionName">Database Connection</param>
        internal DetCompra(string ConnectionName, object Factory)
            : base(ConnectionName, Factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the DetCompra class
        /// </summary>
        /// <param name="Factory">Factory</param>
        /// <param name="Transaction">Transaction</param>
        public DetCompra(object Factory, object Transaction)
            : base(Factory, Transaction)
        {
        }

        /// <summary>
        /// DetCompra class constructor
        /// </summary>
        /// <param name="strConnection">Data connection string</param>
        public DetCompra(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }

        /// <summary>
        /// Saves the purchase detail Business Entity into the Database
        /// </summary>
        /// <param name="BEObj">Purchase detail Business Entity</param>
        public void Save(BEInventario.DetailCompras BEObj, bool actionDisposeConection = true)
        {
            // Same cycle as Compra.Save: after a successful write statusType becomes Reset, and a
            // Reset entity is skipped.
            string Sentencia = "";
            if (BEObj.statusType == Entidades.StatusType.Create)
            {
                Sentencia = " INSERTAR_DETCOMPRAFOOD";
            }
            else
            {
                if (BEObj.statusType == Entidades.StatusType.Update)
                {
                    Sentencia = "NO USADO";
                }
                else
                {
                    if (BEObj.statusType == Entidades.StatusType.Delete)
                    {
                        Sentencia = "NO USADO";
                    }
                }
            }

            try
            {
                // A Reset entity skips the database, but finally still disposes the command and,
                // by default, the connection.
                if (BEObj.statusType != Entidades.StatusType.Reset)
                {
                   Command = GetStoredProcCommand(Sentencia, CommandType.StoredProcedure);
                    // No parameter here is InputOutput, so the generated IdDetCompra is not read
                    // back and the entity keeps its previous value. IdCompra must already hold the
                    // parent purchase id, which Compra.Save writes back into its entity after the
                    // insert.
                    this.AddInParameter(this.Command, "_IDCOMPRA", DbType.Int64, BEObj.IdCompra);
                    this.AddInParameter(this.Command, "_IDPRODUCTO", DbType.String, BEObj.IdProducto);
                    // The _COSTO parameter receives SubTotal; LoadObjects reads column 3 back into
                    // SubTotal.
                    this.AddInParameter(this.Command, "_COSTO", DbType.Decimal, BEObj.SubTotal);
                    this.AddInParameter(this.Command, "_CANTIDAD",DbType.Decimal, BEObj.Cantidad);
                    AddInParameter(Command, "_VENTA",DbType.Decimal, BEObj.Venta);                
                    AddInParameter(Command, "_DESCRIPCION",DbType.String, BEObj.Descripcion);
                    AddInParameter(Command, "_DESCUENTO", DbType.Decimal, BEObj.Descuento);
                    
                   this.Command.ExecuteNonQuery();
                    BEObj.statusType = Entidades.StatusType.Reset;
                }
            }
            catch (Exception ex)
            {
                // The DALException wraps ex's message and ex's inner exception, not ex itself.
                throw new DALException(ex.Message, ex.InnerException);
            }
            finally
            {

                // Pass false when several details are saved in a row, so the connection stays open
                // between calls.
                DisposeCommand();
                if (actionDisposeConection)
                {
                    DisposeConnection();
                }

            }
        }

        /// <summary>
        /// Returns a purchase detail object based on an identifier
        /// </summary>
        /// <param name="IdDetCompra">Foreign key identifier</param>
        /// <param name="Relations">Represents the relations that may exist between other objects</param>
        /// <returns>Purchase detail</returns>
        internal BEInventario.DetailCompras ReturnMaster(long IdDetCompra, params Enum[] Relations)
        {
            return this.Search(IdDetCompra, Relations);
        }

        /// <summary>
        /// Returns a collecion of objects based on multiple identifiers
        /// </summary>
        /// <param name="Keys">Multiple indentifiers</param>
        /// <param name="Relations">Represents the relations that may exist between other objects</param>
        /// <returns>Purchase details Collection</returns>
        internal List<BEInventario.DetailCompras> ReturnChild(IEnumerable<long> Keys, params Enum[] Relations)
        {
            // Keys are detail ids matched against IdDetCompra, not purchase ids.
            string Sentencia = "SELECT * FROM tbldetcompraeditorial WHERE IdDetCompra IN " + KeysArray(Keys);
            List<BEInventario.DetailCompras> Collection = null;

            Collection = this.SqlList<BEInventario.DetailCompras>(Sentencia);

            if (Collection.Count > 0 && Relations.Count() > 0)
            {
                this.LoadRelations(Collection, Relations);
            }

            return Collection;
        }

        /// <summary>
        /// Returns a purchase detail object based on database stored data
        /// </summary>
        /// <param name="DR">Database stored data</param>
        /// <returns>Purchase detail</returns>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            var ObjEntity = new BEInventario.DetailCompras();
            // Because queries use SELECT *, ordinals must follow the column order of
            // tbldetcompraeditorial. Column 0 is read without a null check; NULL columns leave
            // defaults.
            ObjEntity.IdDetCompra = DR.GetInt64(0);
            if (!DR.IsDBNull(1)) ObjEntity.IdCompra = DR.GetInt64(1);
            if (!DR.IsDBNull(2)) ObjEntity.IdProducto = DR.GetString(2);
            if (!DR.IsDBNull(3)) ObjEntity.SubTotal = DR.GetDecimal(3);
            if (!DR.IsDBNull(4)) ObjEntity.Cantidad = DR.GetDecimal(4);
            if (!DR.IsDBNull(5)) ObjEntity.Venta = DR.GetDecimal(5);
            if (!DR.IsDBNull(6)) ObjEntity.Descripcion = DR.GetString(6);
            if (!DR.IsDBNull(7)) ObjEntity.Descuento = DR.GetDecimal(7);
            // Throws InvalidCastException unless T is DetailCompras.
            return (T)(object)ObjEntity;
        }
        #region Load Relations
        protected void LoadRelations(List<BEInventario.DetailCompras> Collection, params Enum[] Relations)
        {
        }
        protected void LoadRelations(BEInventario.DetailCompras BEObj, params Enum[] Relations)
        {
        }
        #endregion

        /// <summary>
        /// Returns a collección of purchase details from the database
        /// </summary>
        /// <param name="Order">Represents the returned data sorting order</param>
        /// <param name="Conditions">Conditions for returning a specific data collection</param>
        /// <param name="Relations">Represents the relations that may exists between other objects</param>
        /// <returns>Purchase details Collection</returns>
        public List<BEInventario.DetailCompras> List(string Order, string Conditions, params Enum[] Relations)
        {
            string Sentencia = "SELECT * FROM tbldetcompraeditorial ";
            // Conditions must be non-null, and an empty value omits WHERE. Conditions and Order
            // are both inserted verbatim.
            Sentencia += Conditions.Length > 0 ? " WHERE " + Conditions : "";
            // Order must be non-empty, otherwise the statement ends in a bare ORDER BY.
            Sentencia += " ORDER BY " + Order;

            List<BEInventario.DetailCompras> Collection = this.SqlList<BEInventario.DetailCompras>(Sentencia);

            if (Collection.Count > 0 && Relations.Count() > 0)
            {
                this.LoadRelations(Collection, Relations);
            }

            return Collection;
        }

        /// <summary>
        /// Returns a purchase detail from the database
        /// </summary>
        /// <param name="IdDetCompra">Purchase detail Identifier</param>
        /// <param name="Relations">Represents the relations that may exists between other objects</param>
        /// <returns>Purchase detail</returns>
        public BEInventario.DetailCompras Search(long IdDetCompra, params Enum[] Relations)
        {
            string Sentencia = "SELECT * FROM tbldetcompraeditorial WHERE IdDetCompra = " + IdDetCompra;

            BEInventario.DetailCompras BEObj = this.SqlSearch<BEInventario.DetailCompras>(Sentencia);

            // Returns null when no row matches; relations are loaded only for a found row.
            if (BEObj != null)
            {
                this.LoadRelations(BEObj, Relations);
            }

            return BEObj;
        }
    }
}
