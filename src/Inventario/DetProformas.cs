namespace Data.Inventario
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using MySql.Data.MySqlClient;
    using BEInventario = Entidades.Inventario;

    /// <summary>
    /// DetProformas is responsable for accessing the database server
    /// for implementing the functionalities of a quote detail
    /// </summary>
    public class DetProformas : DALEntity
    {
        private string strConnection;

        /// <summary>
        /// Inicializa una nueva instancia de la clase DetProformas.
        /// </summary>
        public DetProformas()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the DetProformas class
        /// </summary>
        /// <param name="ConnectionName">Database Connection</param>
        internal DetProformas(string ConnectionName, object Factory)
            : base(ConnectionName, Factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the DetProformas class
        /// </summary>
        /// <param name="Factory">Factory</param>
        /// <param name="Transaction">Transaction</param>
        public DetProformas(object Factory, object Transaction)
            : base(Factory, Transaction)
        {
        }

        /// <summary>
        /// DetProformas class constructor
        /// </summary>
        /// <param name="strConnection">Data connection string</param>
        public DetProformas(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }

        /// <summary>
        /// Saves the quote detail Business Entity into the Database
        /// </summary>
        /// <param name="BEObj">Quote detail Business Entity</param>
        public void Save(BEInventario.DetProformas BEObj, bool actionDisposeConection = true)
        {
            // Create goes through a stored procedure with underscore-prefixed parameters. Update
            // and Delete use text statements with @ parameters, so the two branches below bind
            // different names.
            string Sentencia = "";
            if (BEObj.statusType == Entidades.StatusType.Create)
            {
                Sentencia = "INSERTAR_DETPROFORMAS";
            }
            else
            {
                if (BEObj.statusType == Entidades.StatusType.Update)
                {
                    // Update also rewrites IdProforma, so an existing detail can be moved to
                    // another quote. Estado is not part of this statement.
                    Sentencia = "UPDATE tbldetproformas SET " +
                                                " IdProforma = @IdProforma," +
                                                "IdProducto = @IdProducto," +
                                                "Enviado = @Enviado," +
                                                "Recibido = @Recibido,"+
                                                "Diferencia = @Diferencia,"+
                                                "Cantidad = @Cantidad,"+
                                                "Precio = @Precio,"+
                                                "Descuento = @Descuento"+
                                                " WHERE IdDetProforma = @IdDetProforma ";
                }
                else
                {
                    if (BEObj.statusType == Entidades.StatusType.Delete)
                    {
                        // Delete references only @IdDetProforma; the other parameters bound below
                        // are not used by this statement.
                        Sentencia = "DELETE FROM tbldetproformas" +
                                            " WHERE IdDetProforma = @IdDetProforma";
                    }
                }
            }

            try
            {
                // Only Create runs the stored procedure. The generated IdDetProforma is not read
                // back, so the entity keeps its previous id.
                if (BEObj.statusType == Entidades.StatusType.Create && BEObj.statusType != Entidades.StatusType.Reset)
                {
                    Command = GetStoredProcCommand(Sentencia, CommandType.StoredProcedure);
                    AddInParameter(Command, "_IDPROFORMA", DbType.Int64, BEObj.IdProforma);
                    this.AddInParameter(Command, "_IDPRODUCTO", DbType.String, BEObj.IdProducto);    
                    // Amounts go as Double, matching the GetDouble reads in LoadObjects.
                    AddInParameter(Command, "_PRECIO", DbType.Double, BEObj.Precio);
                    AddInParameter(Command, "_ENVIADO", DbType.Double, BEObj.Enviado);    
                    AddInParameter(Command, "_DESCUENTO", DbType.Double, BEObj.Descuento);                 
                    AddInParameter(Command, "_RECIBIDO", DbType.Double, BEObj.Recibido);                 
                    // Estado is always 1 on insert, whatever the entity holds. Diferencia and
                    // Cantidad are not passed on insert; only the Update statement writes them.
                    AddInParameter(Command, "_ESTADO", DbType.Int32,1);                 

                    Command.ExecuteNonQuery();
                    BEObj.statusType = Entidades.StatusType.Reset;
                }
                else if (BEObj.statusType != Entidades.StatusType.Reset)
                {
                    // Update and Delete share this one parameter set, bound by name.
                    Command = GetQueryCommand(Sentencia);
                    AddInParameter(Command, "@IdDetProforma", DbType.Int64, BEObj.IdDetProforma);
                    AddInParameter(Command, "@IdProforma", DbType.Int64, BEObj.IdProforma);
                    AddInParameter(Command, "@IdProducto", DbType.String, BEObj.IdProducto);
                    AddInParameter(Command, "@Enviado", DbType.Double, BEObj.Enviado);
                    AddInParameter(Command, "@Recibido", DbType.Double, BEObj.Recibido);
                    AddInParameter(Command, "@Diferencia", DbType.Double, BEObj.Diferencia);
                    AddInParameter(Command, "@Cantidad", DbType.Double, BEObj.Cantidad);
                    AddInParameter(Command, "@Precio", DbType.Double, BEObj.Precio);
                    AddInParameter(Command, "@Descuento", DbType.Double, BEObj.Descuento);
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
                // is true.
                DisposeCommand();
                if (actionDisposeConection)
                {
                    DisposeConnection();
                }

            }
        }

        /// <summary>
        /// Returns a quote detail object based on an identifier
        /// </summary>
        /// <param name="IdDetProforma">Foreign key identifier</param>
        /// <param name="Relations">Represents the relations that may exist between other objects</param>
        /// <returns>Quote detail</returns>
        internal BEInventario.DetProformas ReturnMaster(int IdDetProforma, params Enum[] Relations)
        {
            // The int id widens to long for Search. Returns null when no row matches.
            return this.Search(IdDetProforma, Relations);
        }

        /// <summary>
        /// Returns a collecion of objects based on multiple identifiers
        /// </summary>
        /// <param name="Keys">Multiple indentifiers</param>
        /// <param name="Relations">Represents the relations that may exist between other objects</param>
        /// <returns>Quote details Collection</returns>
        internal List<BEInventario.DetProformas> ReturnChild(IEnumerable<string> Keys, params Enum[] Relations)
        {
            // Keys are strings here while Search takes a long; they are matched against
            // IdDetProforma.
            string Sentencia = "SELECT * FROM tbldetproformas WHERE IdDetProforma IN " + KeysArray(Keys);
            List<BEInventario.DetProformas> Collection = null;

            Collection = this.SqlList<BEInventario.DetProformas>(Sentencia);

            if (Collection.Count > 0 && Relations.Count() > 0)
            {
                this.LoadRelations(Collection, Relations);
            }

            return Collection;
        }

        /// <summary>
        /// Returns a quote detail object based on database stored data
        /// </summary>
        /// <param name="DR">Database stored data</param>
        /// <returns>Quote detail</returns>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            var ObjEntity = new BEInventario.DetProformas();

            // Since queries use SELECT *, ordinals follow the column order of tbldetproformas.
            // Column 0 is read without a null check; NULL columns leave defaults.
            ObjEntity.IdDetProforma = DR.GetInt64(0);
            if (!DR.IsDBNull(1)) ObjEntity.IdProforma=DR.GetInt64(1);
            if (!DR.IsDBNull(2)) ObjEntity.IdProducto= DR.GetString(2);
            if (!DR.IsDBNull(3)) ObjEntity.Enviado= DR.GetDouble(3);
            if (!DR.IsDBNull(4)) ObjEntity.Recibido= DR.GetDouble(4);
            if (!DR.IsDBNull(5)) ObjEntity.Diferencia= DR.GetDouble(5);
            if (!DR.IsDBNull(6)) ObjEntity.Cantidad=DR.GetDouble(6);
            if (!DR.IsDBNull(7)) ObjEntity.Precio=DR.GetDouble(7);
            if (!DR.IsDBNull(8)) ObjEntity.Descuento=DR.GetDouble(8);

            // Throws InvalidCastException unless T is DetProformas.
            return (T)(object)ObjEntity;

        }

        #region Load Relations
        protected void LoadRelations(List<BEInventario.DetProformas> Collection, params Enum[] Relations)
        {
        }
        protected void LoadRelations(BEInventario.DetProformas BEObj, params Enum[] Relations)
        {
        }
        #endregion

        /// <summary>
        /// Returns a collección of quote details from the database
        /// </summary>
        /// <param name="Order">Represents the returned data sorting order</param>
        /// <param name="Conditions">Conditions for returning a specific data collection</param>
        /// <param name="Relations">Represents the relations that may exists between other objects</param>
        /// <returns>Quote details Collection</returns>
        public List<BEInventario.DetProformas> List(string Order, string Conditions, params Enum[] Relations)
        {
            string Sentencia = "SELECT * FROM tbldetproformas ";
            // Conditions must be non-null, and an empty value omits WHERE. Conditions and Order
            // are inserted verbatim, and Order must be non-empty.
            Sentencia += Conditions.Length > 0 ? " WHERE " + Conditions : "";
            Sentencia += " ORDER BY " + Order;

            List<BEInventario.DetProformas> Collection = this.SqlList<BEInventario.DetProformas>(Sentencia);

            if (Collection.Count > 0 && Relations.Count() > 0)
            {
                this.LoadRelations(Collection, Relations);
            }

            return Collection;
        }

        /// <summary>
        /// Returns a quote detail from the database
        /// </summary>
        /// <param name="IdDetProforma">Quote detail Identifier</param>
        /// <param name="Relations">Represents the relations that may exists between other objects</param>
        /// <returns>Quote detail</returns>
        public BEInventario.DetProformas Search(long IdDetProforma, params Enum[] Relations)
        {
            // The long id is concatenated as plain digits.
            string Sentencia = "SELECT * FROM tbldetproformas WHERE IdDetProforma = " + IdDetProforma;

            BEInventario.DetProformas BEObj = this.SqlSearch<BEInventario.DetProformas>(Sentencia);

            // Relations are loaded only for a found row; null is returned otherwise.
            if (BEObj != null)
            {
                this.LoadRelations(BEObj, Relations);
            }

            return BEObj;
        }
    }
}
