/*
 * Reads all origin records from tblorigen. GetOrigenes builds a fixed query, and the inherited
 * SqlList maps each row through LoadObjects into an Entidades.Distribucion.Origen.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using System.Data;
using System.Text;

namespace Data.Distribucion
{
    public class Origen : DALEntity
    {
        string strConnection;

        /// <summary>
        /// Column 0 is read as a string with no null check, so it must hold a value; a null column
        /// 1 leaves Descripcion unset.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            Entidades.Distribucion.Origen BEObject = new Entidades.Distribucion.Origen();
            BEObject.IdOrigen = DR.GetString(0);
            if (!DR.IsDBNull(1))
            {
                BEObject.Descripcion = DR.GetString(1);
            }
            return (T)(object)BEObject;
        }

        /// <summary>
        /// Relations is not used; every row comes back, unfiltered and unordered.
        /// </summary>
        public List<Entidades.Distribucion.Origen> GetOrigenes(params Enum[] Relations)
        {

            string strCmd = " SELECT * FROM tblorigen";
            return SqlList<Entidades.Distribucion.Origen>(strCmd);
        }

        public Origen() { }
        internal Origen(string ConnectionName, object Factory) : base(ConnectionName, Factory) { }
        public Origen(object Factory, object Transaction) : base(Factory, Transaction) { }
        public Origen(string strConnection) : base(strConnection) { this.strConnection = strConnection; }
    }
}
