/*
 * Reads client scheduling entries from tblclientediames. GetClienteDiaMes selects two columns, and
 * the inherited SqlList maps each row through LoadObjects into an
 * Entidades.Distribucion.ProgramacionCliente holding the record id and client id.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using System.Data;
using System.Text;

namespace Data.Distribucion
{
    public class ProgramacionCliente : DALEntity
    {
        string strConnection;

        /// <summary>
        /// Column 0 is read as Int64 with no null check and must hold a value; a null column 1
        /// leaves IdCliente unset.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            Entidades.Distribucion.ProgramacionCliente BEObject = new Entidades.Distribucion.ProgramacionCliente();
            BEObject.IdRegistro = DR.GetInt64(0);
            if (!DR.IsDBNull(1))
            {
                BEObject.IdCliente = DR.GetString(1);
            }
            return (T)(object)BEObject;
        }

        public List<Entidades.Distribucion.ProgramacionCliente> GetClienteDiaMes(params Enum[] Relations)
        {

            // Naming both columns fixes ordinals 0 and 1 for LoadObjects, whatever other columns
            // the table has; Relations is not used.
            string strCmd = " SELECT IdRegistro,IdCliente FROM tblclientediames";
            return SqlList<Entidades.Distribucion.ProgramacionCliente>(strCmd);
        }

        public ProgramacionCliente() { }
        internal ProgramacionCliente(string ConnectionName, object Factory) : base(ConnectionName, Factory) { }
        public ProgramacionCliente(object Factory, object Transaction) : base(Factory, Transaction) { }
        public ProgramacionCliente(string strConnection) : base(strConnection) { this.strConnection = strConnection; }
    }
}
