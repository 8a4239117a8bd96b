namespace Data.Inventario
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using MySql.Data.MySqlClient;
    using BEInventario = Entidades.Inventario;

    /// <summary>
    /// Compra is responsable for accessing the database server
    /// for implementing the functionalities of a purchase
    /// </summary>
    public class Compra : DALEntity
    {
        private string strConnection;

        /// <summary>
        /// Inicializa una nueva instancia de la clase Compra.
        /// </summary>
        public Compra()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the Compra class
        /// </summary>
        /// <param name="ConnectionName">Database Connection</param>
        internal Compra(string ConnectionName, object Factory)
            : base(ConnectionName, Factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the Compra class
        /// </summary>
        /// <param name="Factory">Factory</param>
        /// <param name="Transaction">Transaction</param>
        public Compra(object Factory, object Transaction)
            : base(Factory, Transaction)
        {
        }

        /// <summary>
        /// Compra class constructor
        /// </summary>
        /// <param name="strConnection">Data connection string</param>
        public Compra(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }

        /// <summary>
        /// Saves the purchase Business Entity into the Database
        /// </summary>
        /// <param name="BEObj">Purchase Business Entity</param>
        public void Save(BEInventario.Compra BEObj, bool actionDisposeConection = true)
        {
            // The entity's statusType picks the statement. After a successful write it is set to
            // Reset, so calling Save again on the same object only runs the disposal in finally.
            string Sentencia = "";
            if (BEObj.statusType == Entidades.StatusType.Create)
            {
                Sentencia = "INSERTAR_COMPRAEDITORIAL_MOVIL";
            }
            else
            {
                if (BEObj.statusType == Entidades.StatusType.Update)
                {
                    Sentencia = "NO USADO ";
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
                // A Reset entity builds and executes no command, but the finally block still
                // disposes the command and, by default, the connection.
                if (BEObj.statusType != Entidades.StatusType.Reset)
                {
                    Command = GetStoredProcCommand(Sentencia, CommandType.StoredProcedure);
                    // InputOutput lets the stored procedure write the generated purchase id back
                    // into this parameter, which is read after execution.
                    this.AddInParameter(this.Command, "_IDCOMPRA", DbType.Int64, BEObj.IdCompra, System.Data.ParameterDirection.InputOutput);
                    this.AddInParameter(this.Command, "_IDEMPRESA", DbType.String, BEObj.IdEmpresa);
                    this.AddInParameter(this.Command, "_IDCLIENTE", DbType.String, BEObj.IdCliente);
                    this.AddInParameter(this.Command, "_IDSUCURSAL", DbType.String, BEObj.IdSucursal);
                    this.AddInParameter(this.Command, "_DESCRIPCION", DbType.String, BEObj.Descripcion);
                    this.AddInParameter(this.Command, "_TC", DbType.Decimal, BEObj.Tc);
                    this.AddInParameter(this.Command, "_MONTO", DbType.Decimal, BEObj.MontoCompra);
                    this.AddInParameter(this.Command, "_IDUSUARIO", DbType.String, BEObj.IdUsuario);
                    this.AddInParameter(this.Command, "_IDTIPOCOMPRA", DbType.String, BEObj.IdTipoCompra);
                    this.AddInParameter(this.Command, "_IDGESTION", DbType.Int32, BEObj.IdGestion);
                    this.AddInParameter(this.Command, "_IDALMACEN", DbType.String, BEObj.IdAlmacen);
                    this.AddInParameter(this.Command, "_MONTOPAGADO", DbType.Decimal, BEObj.MontoPagado);
                    this.AddInParameter(this.Command, "_ESTADO", DbType.Int32, BEObj.Estado);
                    // The date goes as text with no time part. In a .NET custom format the "/" is
                    // replaced by the current culture's date separator, so the text sent depends
                    // on the thread culture.
                    this.AddInParameter(this.Command, "_FECHA", DbType.String, BEObj.Fecha.ToString("yyyy/MM/dd"));
                    this.AddInParameter(this.Command, "_NRODOC", DbType.Decimal, BEObj.NroDoc);
                    this.AddInParameter(this.Command, "_DOC", DbType.String, BEObj.Doc);
                    this.AddInParameter(this.Command, "_IDCUENTA", DbType.String, BEObj.IdCuenta);
                    this.AddInParameter(this.Command, "_DESCUENTO", DbType.Decimal, BEObj.Descuento);
                    this.Command.ExecuteNonQuery();
                    // Reset is assigned before the id is read. If the cast below throws, the
                    // entity is already marked Reset while IdCompra keeps its previous value.
                    BEObj.statusType = Entidades.StatusType.Reset;
                    // The unboxing cast needs a boxed long. DBNull or any other numeric type
                    // throws InvalidCastException, which the catch below wraps.
                    BEObj.IdCompra = (long)this.Command.Parameters["_IDCOMPRA"].Value;
                }
            }
            catch (Exception ex)
            {
                // The DALException carries ex's message and ex's own inner exception, not ex
                // itself, so ex's type and stack trace are not attached.
                throw new DALException(ex.Message, ex.InnerException);
            }
            finally
            {

                // The command is disposed on every path. The connection is disposed only when
                // actionDisposeConection is true; passing false keeps it open for further calls on
                // the same connection.
                DisposeCommand();
                if (actionDisposeConection)
                {
                    DisposeConnection();
                }

            }
        }

        /// <summary>
        /// Returns a purchase object based on an identifier
        /// </summary>
        /// <param name="IdCompra">Foreign key identifier</param>
        /// <param name="Relations">Represents the relations that may exist between other objects</param>
        /// <returns>Purchase</returns>
        internal BEInventario.Compra ReturnMaster(long IdCompra, params Enum[] Relations)
        {
            // Returns null when no row matches.
            return this.Search(IdCompra, Relations);
        }

        /// <summary>
        /// Returns a collecion of objects based on multiple identifiers
        /// </summary>
        /// <param name="Keys">Multiple indentifiers</param>
        /// <param name="Relations">Represents the relations that may exist between other objects</param>
        /// <returns>Purchases Collection</returns>
        internal List<BEInventario.Compra> ReturnChild(IEnumerable<long> Keys, params Enum[] Relations)
        {
            // Keys are matched against the primary key IdCompra.
            string Sentencia = "SELECT * FROM tblcompraeditorial WHERE IdCompra IN " + KeysArray(Keys);
            List<BEInventario.Compra> Collection = null;

            Collection = this.SqlList<BEInventario.Compra>(Sentencia);

            // Relations are loaded only when rows were found and at least one relation was
            // requested.
            if (Collection.Count > 0 && Relations.Count() > 0)
            {
                this.LoadRelations(Collection, Relations);
            }

            return Collection;
        }

        /// <summary>
        /// Returns a purchase object based on database stored data
        /// </summary>
        /// <param name="DR">Database stored data</param>
        /// <returns>Purchase</returns>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            var ObjEntity = new BEInventario.Compra();
            // Every query here uses SELECT *, so these ordinals must follow the column order of
            // tblcompraeditorial; reordering table columns changes what each field receives.
            // Column 0 is read without a null check, so the key column must never be NULL. NULL
            // columns leave the entity's default values.
            ObjEntity.IdCompra = DR.GetInt64(0);
            if (!DR.IsDBNull(1)) ObjEntity.IdEmpresa = DR.GetString(1);
            if (!DR.IsDBNull(2)) ObjEntity.IdCliente = DR.GetString(2);
            if (!DR.IsDBNull(3)) ObjEntity.IdSucursal = DR.GetString(3);
            if (!DR.IsDBNull(4)) ObjEntity.Descripcion = DR.GetString(4);
            if (!DR.IsDBNull(5)) ObjEntity.Tc = DR.GetDecimal(5);
            if (!DR.IsDBNull(6)) ObjEntity.MontoCompra = DR.GetDecimal(6);
            if (!DR.IsDBNull(7)) ObjEntity.IdUsuario = DR.GetString(7);
            if (!DR.IsDBNull(8)) ObjEntity.IdTipoCompra = DR.GetString(8);
            if (!DR.IsDBNull(9)) ObjEntity.IdGestion = DR.GetInt32(9);
            if (!DR.IsDBNull(10)) ObjEntity.IdAlmacen = DR.GetString(10);
            if (!DR.IsDBNull(11)) ObjEntity.MontoPagado = DR.GetDecimal(11);
            if (!DR.IsDBNull(12)) ObjEntity.Estado = DR.GetInt32(12);
            if (!DR.IsDBNull(13)) ObjEntity.Fecha = DR.GetDateTime(13);
            if (!DR.IsDBNull(14)) ObjEntity.NroDoc = DR.GetDecimal(14);
            if (!DR.IsDBNull(15)) ObjEntity.Doc = DR.GetString(15);
            if (!DR.IsDBNull(16)) ObjEntity.IdCuenta = DR.GetString(16);
            if (!DR.IsDBNull(17)) ObjEntity.Descuento = DR.GetDecimal(17);
            // The double cast compiles for any T but throws InvalidCastException at runtime unless
            // T is Compra.
            return (T)(object)ObjEntity;
        }
        #region Load Relations
        protected void LoadRelations(List<BEInventario.Compra> Collection, params Enum[] Relations)
        {
        }
        protected void LoadRelations(BEInventario.Compra BEObj, params Enum[] Relations)
        {
        }
        #endregion

        /// <summary>
        /// Returns a collección of purchases from the database
        /// </summary>
        /// <param name="Order">Represents the returned data sorting order</param>
        /// <param name="Conditions">Conditions for returning a specific data collection</param>
        /// <param name="Relations">Represents the relations that may exists between other objects</param>
        /// <returns>Purchases Collection</returns>
        public List<BEInventario.Compra> List(string Order, string Conditions, params Enum[] Relations)
        {
            string Sentencia = "SELECT * FROM tblcompraeditorial ";
            // Conditions must not be null; an empty string omits the WHERE clause. Conditions and
            // Order are inserted verbatim, so both must be valid SQL fragments for this table.
            Sentencia += Conditions.Length > 0 ? " WHERE " + Conditions : "";
            // Order is always appended, so it must name at least one column; an empty value leaves
            // a bare ORDER BY that the server rejects.
            Sentencia += " ORDER BY " + Order;

            List<BEInventario.Compra> Collection = this.SqlList<BEInventario.Compra>(Sentencia);

            if (Collection.Count > 0 && Relations.Count() > 0)
            {
                this.LoadRelations(Collection, Relations);
            }

            return Collection;
        }

        /// <summary>
        /// Returns a purchase from the database
        /// </summary>
        /// <param name="IdCompra">Purchase Identifier</param>
        /// <param name="Relations">Represents the relations that may exists between other objects</param>
        /// <returns>Purchase</returns>
        public BEInventario.Compra Search(long IdCompra, params Enum[] Relations)
        {
            // IdCompra is a long, so the concatenated text is only digits with an optional minus
            // sign.
            string Sentencia = "SELECT * FROM tblcompraeditorial WHERE IdCompra = " + IdCompra;

            BEInventario.Compra BEObj = this.SqlSearch<BEInventario.Compra>(Sentencia);

            // Relations are loaded only for a found row; null is returned otherwise.
            if (BEObj != null)
            {
                this.LoadRelations(BEObj, Relations);
            }

            return BEObj;
        }
    }
}
