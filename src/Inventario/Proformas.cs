namespace Data.Inventario
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using MySql.Data.MySqlClient;
    using BEInventario = Entidades.Inventario;

    /// <summary>
    /// Proformas is responsable for accessing the database server
    /// for implementing the functionalities of a quote
    /// </summary>
    public class Proformas : DALEntity
    {
        private string strConnection;

        /// <summary>
        /// Inicializa una nueva instancia de la clase Proformas.
        /// </summary>
        public Proformas()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the Proformas class
        /// </summary>
        /// <param name="ConnectionName">Database Connection</param>
        internal Proformas(string ConnectionName, object Factory)
            : base(ConnectionName, Factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the Proformas class
        /// </summary>
        /// <param name="Factory">Factory</param>
        /// <param name="Transaction">Transaction</param>
        public Proformas(object Factory, object Transaction)
            : base(Factory, Transaction)
        {
        }

        /// <summary>
        /// Proformas class constructor
        /// </summary>
        /// <param name="strConnection">Data connection string</param>
        public Proformas(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }

        /// <summary>
        /// Saves the quote Business Entity into the Database
        /// </summary>
        /// <param name="BEObj">Quote Business Entity</param>
        public void Save(BEInventario.Proformas BEObj, bool actionDisposeConection = true)
        {
            // Only Create gets a statement name here; Update and Delete leave Sentencia empty.
            string Sentencia = "";
            if (BEObj.statusType == Entidades.StatusType.Create)
            {
                Sentencia = " INSERTAR_PROFORMAS";
            }
            else
            {
                if (BEObj.statusType == Entidades.StatusType.Update)
                {
                    Sentencia = "";
                }
                else
                {
                    if (BEObj.statusType == Entidades.StatusType.Delete)
                    {
                        Sentencia = "";

                    }
                }
            }

            try
            {
                // Only Create touches the database. Every other status, Reset included, goes
                // straight to finally, which still disposes the command and, by default, the
                // connection.
                if (BEObj.statusType == Entidades.StatusType.Create && BEObj.statusType != Entidades.StatusType.Reset)
                {
                    Command = GetStoredProcCommand(Sentencia, CommandType.StoredProcedure); 
                    // InputOutput lets the stored procedure return the generated quote id into
                    // this parameter, which is read after execution.
                    AddInParameter(Command, "_IDPROFORMA", DbType.Int64, BEObj.IdProforma, System.Data.ParameterDirection.InputOutput);
                    AddInParameter(Command, "_IDEMPRESA", DbType.String, BEObj.IdEmpresa);
                    AddInParameter(Command, "_IDSUCURSAL", DbType.String, BEObj.IdSucursal);
                    // Fecha goes as DateTime and keeps its time part, while Valido below goes as
                    // DbType.Date.
                    AddInParameter(Command, "_FECHA", DbType.DateTime, BEObj.Fecha);
                    AddInParameter(Command, "_IDCLIENTE", DbType.String, BEObj.IdCliente);
                    AddInParameter(Command, "_DESCRIPCION", DbType.String, BEObj.Descripcion);
                    AddInParameter(Command, "_IDUSUARIO", DbType.String, BEObj.IdUsuario);
                    AddInParameter(Command, "_DESCARGO", DbType.String, BEObj.Descargo);
                    AddInParameter(Command, "_TC", DbType.Decimal, BEObj.Tc);
                    AddInParameter(Command, "_IDVENDEDOR", DbType.String, BEObj.IdVendedor);
                    // NroDoc goes as Int32, matching the GetInt32 read in LoadObjects.
                    AddInParameter(Command, "_NRODOC", DbType.Int32, BEObj.NroDoc);
                    AddInParameter(Command, "_IDALMACEN", DbType.String, BEObj.IdAlmacen);
                    AddInParameter(Command, "_VALIDO", DbType.Date, BEObj.Valido);
                    Command.ExecuteNonQuery();
                    // Reset is set before the id is read back. If the cast throws, the entity is
                    // already Reset but keeps its old IdProforma.
                    BEObj.statusType = Entidades.StatusType.Reset;
                    // The unboxing cast needs a boxed long; DBNull or another numeric type throws
                    // InvalidCastException, which the catch wraps.
                    BEObj.IdProforma= (long)Command.Parameters["_IDPROFORMA"].Value;
                   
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
        /// Returns a quote object based on an identifier
        /// </summary>
        /// <param name="IdProforma">Foreign key identifier</param>
        /// <param name="Relations">Represents the relations that may exist between other objects</param>
        /// <returns>Quote</returns>
        internal BEInventario.Proformas ReturnMaster(string IdProforma, params Enum[] Relations)
        {
            // The key arrives as a string and is passed unchanged to Search. Returns null when no
            // row matches.
            return this.Search(IdProforma, Relations);
        }

        /// <summary>
        /// Returns a collecion of objects based on multiple identifiers
        /// </summary>
        /// <param name="Keys">Multiple indentifiers</param>
        /// <param name="Relations">Represents the relations that may exist between other objects</param>
        /// <returns>Quotes Collection</returns>
        internal List<BEInventario.Proformas> ReturnChild(IEnumerable<string> Keys, params Enum[] Relations)
        {
            // Keys are strings matched against IdProforma in the IN list.
            string Sentencia = "SELECT * FROM tblproformas WHERE IdProforma IN " + KeysArray(Keys);
            List<BEInventario.Proformas> Collection = null;

            Collection = this.SqlList<BEInventario.Proformas>(Sentencia);

            if (Collection.Count > 0 && Relations.Count() > 0)
            {
                this.LoadRelations(Collection, Relations);
            }

            return Collection;
        }

        /// <summary>
        /// Returns a quote object based on database stored data
        /// </summary>
        /// <param name="DR">Database stored data</param>
        /// <returns>Quote</returns>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            var ObjEntity = new BEInventario.Proformas();
            // Since queries use SELECT *, ordinals follow the column order of tblproformas. Column
            // 0 is read as Int64 without a null check; NULL columns leave defaults.
            ObjEntity.IdProforma = DR.GetInt64(0);
            if (!DR.IsDBNull(1)) ObjEntity.IdEmpresa = DR.GetString(1);
            if (!DR.IsDBNull(2)) ObjEntity.IdSucursal = DR.GetString(2);
            if (!DR.IsDBNull(3)) ObjEntity.Fecha = DR.GetDateTime(3);
            if (!DR.IsDBNull(4)) ObjEntity.IdCliente = DR.GetString(4);
            if (!DR.IsDBNull(5)) ObjEntity.Descripcion = DR.GetString(5);
            if (!DR.IsDBNull(6)) ObjEntity.IdUsuario = DR.GetString(6);
            if (!DR.IsDBNull(7)) ObjEntity.Descargo = DR.GetString(7);
            if (!DR.IsDBNull(8)) ObjEntity.Tc = DR.GetDecimal(8);
            if (!DR.IsDBNull(9)) ObjEntity.IdVendedor = DR.GetString(9);
            if (!DR.IsDBNull(10)) ObjEntity.NroDoc = DR.GetInt32(10);
            if (!DR.IsDBNull(11)) ObjEntity.IdAlmacen = DR.GetString(11);
            if (!DR.IsDBNull(12)) ObjEntity.Valido = DR.GetDateTime(12);
            // Throws InvalidCastException unless T is Proformas.
            return (T)(object)ObjEntity;
        }
        #region Load Relations
        protected void LoadRelations(List<BEInventario.Proformas> Collection, params Enum[] Relations)
        {
        }
        protected void LoadRelations(BEInventario.Proformas BEObj, params Enum[] Relations)
        {
        }
        #endregion

        /// <summary>
        /// Returns a collección of quotes from the database
        /// </summary>
        /// <param name="Order">Represents the returned data sorting order</param>
        /// <param name="Conditions">Conditions for returning a specific data collection</param>
        /// <param name="Relations">Represents the relations that may exists between other objects</param>
        /// <returns>Quotes Collection</returns>
        public List<BEInventario.Proformas> List(string Order, string Conditions, params Enum[] Relations)
        {
            string Sentencia = "SELECT * FROM tblproformas ";
            // Conditions must be non-null, and an empty value omits WHERE. Conditions and Order
            // are inserted verbatim, and Order must be non-empty.
            Sentencia += Conditions.Length > 0 ? " WHERE " + Conditions : "";
            Sentencia += " ORDER BY " + Order;

            List<BEInventario.Proformas> Collection = this.SqlList<BEInventario.Proformas>(Sentencia);

            if (Collection.Count > 0 && Relations.Count() > 0)
            {
                this.LoadRelations(Collection, Relations);
            }

            return Collection;
        }

        /// <summary>
        /// Returns a quote from the database
        /// </summary>
        /// <param name="IdProforma">Quote Identifier</param>
        /// <param name="Relations">Represents the relations that may exists between other objects</param>
        /// <returns>Quote</returns>
        public BEInventario.Proformas Search(string IdProforma, params Enum[] Relations)
        {
            // The string key is escaped with MySqlHelper.EscapeString and wrapped in single
            // quotes. A null key is searched as an empty string instead of throwing.
            string Sentencia = "SELECT * FROM tblproformas WHERE IdProforma = '" + MySqlHelper.EscapeString(IdProforma ?? "") + "'";

            BEInventario.Proformas BEObj = this.SqlSearch<BEInventario.Proformas>(Sentencia);

            // Relations are loaded only for a found row; null is returned otherwise.
            if (BEObj != null)
            {
                this.LoadRelations(BEObj, Relations);
            }

            return BEObj;
        }
    }
}
