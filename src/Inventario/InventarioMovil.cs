namespace Data.Inventario
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using MySql.Data.MySqlClient;
    using BEInventario = Entidades.Inventario;

    /// <summary>
    /// InventarioMovil is responsable for accessing the database server
    /// for implementing the functionalities of a mobile inventory record
    /// </summary>
    public class InventarioMovil : DALEntity
    {
        private string strConnection;

        /// <summary>
        /// Inicializa una nueva instancia de la clase InventarioMovil.
        /// </summary>
        public InventarioMovil()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the InventarioMovil class
        /// </summary>
        /// <param name="ConnectionName">Database Connection</param>
        internal InventarioMovil(string ConnectionName, object Factory)
            : base(ConnectionName, Factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the InventarioMovil class
        /// </summary>
        /// <param name="Factory">Factory</param>
        /// <param name="Transaction">Transaction</param>
        public InventarioMovil(object Factory, object Transaction)
            : base(Factory, Transaction)
        {
        }

        /// <summary>
        /// InventarioMovil class constructor
        /// </summary>
        /// <param name="strConnection">Data connection string</param>
        public InventarioMovil(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }

        /// <summary>
        /// Saves the mobile inventory Business Entity into the Database
        /// </summary>
        /// <param name="BEObj">Mobile inventory Business Entity</param>
        public void Save(BEInventario.InventarioMovil BEObj, bool actionDisposeConection = true)
        {
            // Every statement here is text SQL with @ parameters; no stored procedure is used.
            string Sentencia = "";
            if (BEObj.statusType == Entidades.StatusType.Create)
            {
                // The insert lists IdRegistro explicitly, so the entity's current value is sent as
                // well. Afterwards the entity's id is replaced by LastInsertedId.
                Sentencia = " INSERT INTO tblinventariomobil (IdRegistro,IdAlmacen,Fecha,NroDoc,Tipo,Descripcion,Estado,IdUsuario,IdFecha,Apertura,Cierre) VALUES(@IdRegistro,@IdAlmacen,@Fecha,@NroDoc,@Tipo,@Descripcion,@Estado,@IdUsuario,@IdFecha,@Apertura,@Cierre) ";
            }
            else
            {
                if (BEObj.statusType == Entidades.StatusType.Update)
                {
                    // Update leaves Apertura and Cierre untouched, so they are written only on
                    // insert. IdRegistro only selects the row and is not changed.
                    Sentencia = "UPDATE tblinventariomobil SET " +
                                                " IdAlmacen = @IdAlmacen," +
                                                "Fecha = @Fecha," +
                                                "NroDoc = @NroDoc," +
                                                "Tipo = @Tipo," +
                                                "Descripcion = @Descripcion," +
                                                "Estado = @Estado," +
                                                "IdUsuario = @IdUsuario," +
                                                "IdFecha = @IdFecha" +
                                                " WHERE IdRegistro = @IdRegistro ";
                }
                else
                {
                    if (BEObj.statusType == Entidades.StatusType.Delete)
                    {
                        // Delete references only @IdRegistro; the rest of the parameter set bound
                        // below is ignored by this statement.
                        Sentencia = "DELETE FROM tblinventariomobil" +
                                            " WHERE IdRegistro = @IdRegistro";
                    }
                }
            }

            try
            {
                if (BEObj.statusType == Entidades.StatusType.Create && BEObj.statusType != Entidades.StatusType.Reset)
                {
                    Command = GetQueryCommand(Sentencia);
                    this.AddInParameter(this.Command, "@IdRegistro", DbType.Int64, BEObj.IdRegistro);
                    this.AddInParameter(this.Command, "@IdAlmacen", DbType.String, BEObj.IdAlmacen);
                    // Fecha goes as DateTime, so its time part is kept, unlike Compra, which sends
                    // only the date as text.
                    this.AddInParameter(this.Command, "@Fecha", DbType.DateTime, BEObj.Fecha);
                    this.AddInParameter(this.Command, "@NroDoc", DbType.Int64, BEObj.NroDoc);
                    // NroDoc, Tipo and Estado go as Int64, matching the GetInt64 reads in
                    // LoadObjects.
                    this.AddInParameter(this.Command, "@Tipo", DbType.Int64, BEObj.Tipo);
                    this.AddInParameter(this.Command, "@Descripcion", DbType.String, BEObj.Descripcion);
                    // Estado is always 1 on insert, whatever the entity holds; Update sends the
                    // entity's own Estado.
                    this.AddInParameter(this.Command, "@Estado", DbType.Int64, 1);
                    this.AddInParameter(this.Command, "@IdUsuario", DbType.String, BEObj.IdUsuario);
                    // IdFecha is stamped with the local clock of this process on every insert and
                    // update; the entity's IdFecha is never written.
                    this.AddInParameter(this.Command, "@IdFecha", DbType.DateTime, DateTime.Now);
                    this.AddInParameter(this.Command, "@Apertura", DbType.DateTime, BEObj.Apertura);
                    this.AddInParameter(this.Command, "@Cierre", DbType.DateTime, BEObj.Cierre);

                    Command.ExecuteNonQuery();
                    BEObj.statusType = Entidades.StatusType.Reset;
                    // LastInsertedId belongs to the command just executed, so it must be read
                    // before finally disposes the command.
                    BEObj.IdRegistro = this.Command.LastInsertedId;
                }
                else if (BEObj.statusType != Entidades.StatusType.Reset)
                {
                    Command = GetQueryCommand(Sentencia);
                    this.AddInParameter(this.Command, "@IdRegistro", DbType.Int64, BEObj.IdRegistro);
                    this.AddInParameter(this.Command, "@IdAlmacen", DbType.String, BEObj.IdAlmacen);
                    this.AddInParameter(this.Command, "@Fecha", DbType.DateTime, BEObj.Fecha);
                    this.AddInParameter(this.Command, "@NroDoc", DbType.Int64, BEObj.NroDoc);
                    this.AddInParameter(this.Command, "@Tipo", DbType.Int64, BEObj.Tipo);
                    this.AddInParameter(this.Command, "@Descripcion", DbType.String, BEObj.Descripcion);
                    this.AddInParameter(this.Command, "@Estado", DbType.Int64, BEObj.Estado);
                    this.AddInParameter(this.Command, "@IdUsuario", DbType.String, BEObj.IdUsuario);
                    this.AddInParameter(this.Command, "@IdFecha", DbType.DateTime, DateTime.Now);
                    Command.ExecuteNonQuery();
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

                // The command is always disposed; the connection only when actionDisposeConection
                // is true, so pass false to reuse it.
                DisposeCommand();
                if (actionDisposeConection)
                {
                    DisposeConnection();
                }

            }
        }

        /// <summary>
        /// Returns a mobile inventory object based on an identifier
        /// </summary>
        /// <param name="IdRegistro">Foreign key identifier</param>
        /// <param name="Relations">Represents the relations that may exist between other objects</param>
        /// <returns>Mobile inventory record</returns>
        internal BEInventario.InventarioMovil ReturnMaster(int IdRegistro, params Enum[] Relations)
        {
            // The int id widens to long for Search. Returns null when no row matches.
            return this.Search(IdRegistro, Relations);
        }

        /// <summary>
        /// Returns a collecion of objects based on multiple identifiers
        /// </summary>
        /// <param name="Keys">Multiple indentifiers</param>
        /// <param name="Relations">Represents the relations that may exist between other objects</param>
        /// <returns>Mobile inventory Collection</returns>
        internal List<BEInventario.InventarioMovil> ReturnChild(IEnumerable<string> Keys, params Enum[] Relations)
        {
            // Keys are strings here while Search takes a long; they are matched against
            // IdRegistro.
            string Sentencia = "SELECT * FROM tblinventariomobil WHERE IdRegistro IN " + KeysArray(Keys);
            List<BEInventario.InventarioMovil> Collection = null;

            Collection = this.SqlList<BEInventario.InventarioMovil>(Sentencia);

            if (Collection.Count > 0 && Relations.Count() > 0)
            {
                this.LoadRelations(Collection, Relations);
            }

            return Collection;
        }

        /// <summary>
        /// Returns a mobile inventory object based on database stored data
        /// </summary>
        /// <param name="DR">Database stored data</param>
        /// <returns>Mobile inventory record</returns>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            var ObjEntity = new BEInventario.InventarioMovil();

            // Since queries use SELECT *, ordinals follow the column order of tblinventariomobil.
            // Column 0 is read without a null check; NULL columns leave the entity's defaults.
            ObjEntity.IdRegistro = DR.GetInt64(0);
            if (!DR.IsDBNull(1)) ObjEntity.IdAlmacen =DR.GetString(1);
            if (!DR.IsDBNull(2)) ObjEntity.Fecha = DR.GetDateTime(2);
            if (!DR.IsDBNull(3)) ObjEntity.NroDoc =DR.GetInt64(3);
            if (!DR.IsDBNull(4)) ObjEntity.Tipo = DR.GetInt64(4);
            if (!DR.IsDBNull(5)) ObjEntity.Descripcion= DR.GetString( 5);
            if (!DR.IsDBNull(6)) ObjEntity.Estado = DR.GetInt64( 6);
            if (!DR.IsDBNull(7)) ObjEntity.IdUsuario = DR.GetString(7);
            if (!DR.IsDBNull(8)) ObjEntity.IdFecha = DR.GetDateTime( 8);
            if (!DR.IsDBNull(9)) ObjEntity.Apertura = DR.GetDateTime(9);
            if (!DR.IsDBNull(10)) ObjEntity.Cierre = DR.GetDateTime(10);

            // Throws InvalidCastException unless T is InventarioMovil.
            return (T)(object)ObjEntity;

        }

        #region Load Relations
        protected void LoadRelations(List<BEInventario.InventarioMovil> Collection, params Enum[] Relations)
        {
        }
        protected void LoadRelations(BEInventario.InventarioMovil BEObj, params Enum[] Relations)
        {
        }
        #endregion

        /// <summary>
        /// Returns a collección of mobile inventory records from the database
        /// </summary>
        /// <param name="Order">Represents the returned data sorting order</param>
        /// <param name="Conditions">Conditions for returning a specific data collection</param>
        /// <param name="Relations">Represents the relations that may exists between other objects</param>
        /// <returns>Mobile inventory Collection</returns>
        public List<BEInventario.InventarioMovil> List(string Order, string Conditions, params Enum[] Relations)
        {
            string Sentencia = "SELECT * FROM tblinventariomobil ";
            // Conditions must be non-null, and an empty value omits WHERE. Conditions and Order
            // are inserted verbatim, and Order must be non-empty.
            Sentencia += Conditions.Length > 0 ? " WHERE " + Conditions : "";
            Sentencia += " ORDER BY " + Order;

            List<BEInventario.InventarioMovil> Collection = this.SqlList<BEInventario.InventarioMovil>(Sentencia);

            if (Collection.Count > 0 && Relations.Count() > 0)
            {
                this.LoadRelations(Collection, Relations);
            }

            return Collection;
        }

        /// <summary>
        /// Returns a mobile inventory record from the database
        /// </summary>
        /// <param name="IdRegistro">Mobile inventory Identifier</param>
        /// <param name="Relations">Represents the relations that may exists between other objects</param>
        /// <returns>Mobile inventory record</returns>
        public BEInventario.InventarioMovil Search(long IdRegistro, params Enum[] Relations)
        {
            // The long id is concatenated as plain digits.
            string Sentencia = "SELECT * FROM tblinventariomobil WHERE IdRegistro = " + IdRegistro;

            BEInventario.InventarioMovil BEObj = this.SqlSearch<BEInventario.InventarioMovil>(Sentencia);

            // Relations are loaded only for a found row; null is returned otherwise.
            if (BEObj != null)
            {
                this.LoadRelations(BEObj, Relations);
            }

            return BEObj;
        }
    }
}
