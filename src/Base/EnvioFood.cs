/*
 * Maps rows of the MySQL table tblenviofood to and from Entidades.Base.EnvioFood objects through
 * the DALEntity base helpers. Save turns the entity's statusType into an INSERT, UPDATE or DELETE,
 * runs it, and marks the entity as Get. List, Search and ReturnChild build SELECT strings whose
 * rows are turned into entities by the LoadObjects override. Save disposes its command and, unless
 * told otherwise, the connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MySql.Data.MySqlClient;
using System.Data;
using Entidades.Base;
using Entidades;

namespace Data.Base
{
    public class EnvioFood : DALEntity
    {
        #region Constructores

        public EnvioFood() { }

        internal EnvioFood(string ConnectionName, object Factory)
            : base(ConnectionName, Factory)
        {
        }

        public EnvioFood(object Factory, object Transaction)
            : base(Factory, Transaction)
        { }

        /// <summary>
        /// Also keeps the connection string in the private field declared below the constructors.
        /// </summary>
        public EnvioFood(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;

        }

        #endregion

        private string strConnection;

        /// <summary>
        /// Writes one entity based on its statusType. A Get entity causes no database call.
        /// actionDisposeConection = false keeps the connection open for further calls.
        /// </summary>
        public void Save(Entidades.Base.EnvioFood BEObj, bool actionDisposeConection = true)
        {
            string Sql = "";

            if (BEObj.statusType == StatusType.Add)
            {
                Sql = " INSERT INTO tblenviofood (IdEnvio,IdPedido,IdSucursal,IdCliente,IdVendedor,fecha,pagar,pagado,devuelto,Estado,IdUsuario,IdFecha) VALUES(@IdEnvio,@IdPedido,@IdSucursal,@IdCliente,@IdVendedor,@fecha,@pagar,@pagado,@devuelto,@Estado,@IdUsuario,@IdFecha) ";
            }
            else if (BEObj.statusType == StatusType.Edit)
            {
                Sql = "UPDATE tblenviofood SET  IdPedido = @IdPedido,IdSucursal = @IdSucursal,IdCliente = @IdCliente,IdVendedor = @IdVendedor,fecha = @fecha,pagar = @pagar,pagado = @pagado,devuelto = @devuelto,Estado = @Estado,IdUsuario = @IdUsuario,IdFecha = @IdFecha WHERE IdEnvio = @IdEnvio ";
            }
            else if (BEObj.statusType == StatusType.Delete)
            {
                Sql = "DELETE FROM tblenviofood WHERE IdEnvio = @IdEnvio";
            }

            try
            {
                // Every parameter is bound for all three statements; the DELETE uses only
                // @IdEnvio.
                if (BEObj.statusType != StatusType.Get)
                {
                    Command = GetQueryCommand(Sql);
                    AddInParameter(Command, "@IdEnvio", DbType.Int64, BEObj.IdEnvio);
                    AddInParameter(Command, "@IdPedido", DbType.Int64, BEObj.IdPedido);
                    AddInParameter(Command, "@IdSucursal", DbType.String, BEObj.IdSucursal);
                    AddInParameter(Command, "@IdCliente", DbType.String, BEObj.IdCliente);
                    AddInParameter(Command, "@IdVendedor", DbType.String, BEObj.IdVendedor);
                    AddInParameter(Command, "@fecha", DbType.DateTime, BEObj.fecha);
                    AddInParameter(Command, "@pagar", DbType.Double, BEObj.pagar);
                    AddInParameter(Command, "@pagado", DbType.Double, BEObj.pagado);
                    AddInParameter(Command, "@devuelto", DbType.Double, BEObj.devuelto);
                    AddInParameter(Command, "@Estado", DbType.Int32, BEObj.Estado);
                    AddInParameter(Command, "@IdUsuario", DbType.String, BEObj.IdUsuario);
                    AddInParameter(Command, "@IdFecha", DbType.DateTime, BEObj.IdFecha);
                    Command.ExecuteNonQuery();
                    // After a successful write the entity reads as unchanged, so saving it again
                    // does nothing.
                    BEObj.statusType = StatusType.Get;
                }
            }
            catch (Exception ex)
            {
                // Rethrown as DALException carrying the original message and the original's inner
                // exception. The finally block still disposes the command.
                throw new DALException(ex.Message, ex.InnerException);
            }
            finally
            {
                DisposeCommand();
                if (actionDisposeConection)
                    DisposeConnection();
            }
        }

        /// <summary>
        /// Delegates to Search for a single row by IdEnvio.
        /// </summary>
        internal Entidades.Base.EnvioFood ReturnMaster(long IdEnvio, params Enum[] Relations)
        {
            return Search(IdEnvio, Relations);
        }

        internal List<Entidades.Base.EnvioFood> ReturnChild(IEnumerable<string> Keys, params Enum[] Relations)
        {
            // The keys passed in are matched against IdCliente, so this returns every envío of the
            // given clients.
            string Sql = "SELECT * FROM tblenviofood WHERE IdCliente IN " + KeysArray(Keys);
            List<Entidades.Base.EnvioFood> Collection = null;
            Collection = SqlList<Entidades.Base.EnvioFood>(Sql);

            if (Collection.Count > 0 && Relations.Count() > 0)
                LoadRelations(Collection, Relations);

            return Collection;
        }

        /// <summary>
        /// Reads IdEnvio by name and the rest by ordinal 1 to 9. Every query feeding it must return
        /// those ten columns first, in the order used by List. Money columns are read as decimal
        /// and converted to double. IdUsuario and IdFecha are not copied.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            Entidades.Base.EnvioFood BEObj = new Entidades.Base.EnvioFood();

            // Read without a NULL check, so IdEnvio must be present and non-NULL.
            BEObj.IdEnvio = DR.GetInt32("IdEnvio");

            if (!DR.IsDBNull(1)) BEObj.IdPedido = DR.GetInt32("IdPedido");
            if (!DR.IsDBNull(2)) BEObj.IdSucursal = DR.GetString(2);
            if (!DR.IsDBNull(3)) BEObj.IdCliente = DR.GetString(3);
            if (!DR.IsDBNull(4)) BEObj.IdVendedor = DR.GetString(4);
            if (!DR.IsDBNull(5)) BEObj.fecha = DR.GetDateTime(5);
            if (!DR.IsDBNull(6)) BEObj.pagar = (double)DR.GetDecimal(6);
            if (!DR.IsDBNull(7)) BEObj.pagado = (double)DR.GetDecimal(7);
            if (!DR.IsDBNull(8)) BEObj.devuelto = (double)DR.GetDecimal(8);
            if (!DR.IsDBNull(9)) BEObj.Estado = DR.GetInt32(9);

            return (T)(object)BEObj;
        }

        protected void LoadRelations(List<Entidades.Base.EnvioFood> Collection, params Enum[] Relations)
        {

        }

        protected void LoadRelations(Entidades.Base.EnvioFood BEObj, params Enum[] Relations)
        {

        }

        /// <summary>
        /// Returns only rows with Estado = 1 for one IdVendedor. The column list matches the
        /// ordinals LoadObjects reads.
        /// </summary>
        public List<Entidades.Base.EnvioFood> List(string idVendedor, string Conditions, params Enum[] Relations)
        {
            // A null id becomes an empty string, so it matches only rows whose IdVendedor is ''.
            // Any other value is escaped before it is placed inside the quoted literal.
            string safeVendedor = idVendedor == null ? "" : MySqlHelper.EscapeString(idVendedor);
            string Sql = " SELECT IdEnvio, IdPedido, IdSucursal, IdCliente, IdVendedor, fecha, pagar, pagado, devuelto, Estado FROM tblenviofood where Estado = 1 and IdVendedor = '" + safeVendedor + "'";

            List<Entidades.Base.EnvioFood> Collection = SqlList<Entidades.Base.EnvioFood>(Sql);

            if (Collection.Count > 0 && Relations.Count() > 0)
                LoadRelations(Collection, Relations);

            return Collection;
        }

        public Entidades.Base.EnvioFood Search(long IdEnvio, params Enum[] Relations)
        {
            // IdEnvio is a long, so it is concatenated as a plain number. SqlSearch yields null
            // when no row matches, and then relations are skipped.
            string Sql = "SELECT * FROM tblenviofood WHERE IdEnvio = " + IdEnvio;

            Entidades.Base.EnvioFood result = SqlSearch<Entidades.Base.EnvioFood>(Sql);
            if (result != null)
                LoadRelations(result, Relations);
            return result;
        }

    }
}
