/*
 * Reads all routes from tblrutas. GetRutas builds a fixed query, and the inherited SqlList maps
 * each row through LoadObjects into an Entidades.Distribucion.Ruta holding id and name.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using System.Data;
using System.Text;
using Entidades.Distribucion;

namespace Data.Distribucion
{
    public class Rutas : DALEntity
    {
        string strConnection;

        /// <summary>
        /// With SELECT *, the first two table columns must be the Int64 id and the name; the id has
        /// no null check.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            Entidades.Distribucion.Ruta BEObject = new Entidades.Distribucion.Ruta();
            BEObject.IdRuta = DR.GetInt64(0);
            if (!DR.IsDBNull(1))
            {
                BEObject.Nombre = DR.GetString(1);
            }
            return (T)(object)BEObject;
        }

        /// <summary>
        /// Relations is not used; every route comes back, unfiltered and unordered.
        /// </summary>
        public List<Entidades.Distribucion.Ruta> GetRutas(params Enum[] Relations)
        {

            string strCmd = " SELECT * FROM tblrutas";
            return SqlList<Entidades.Distribucion.Ruta>(strCmd);
        }

        public Rutas() { }
        internal Rutas(string ConnectionName, object Factory) : base(ConnectionName, Factory) { }
        public Rutas(object Factory, object Transaction) : base(Factory, Transaction) { }
        public Rutas(string strConnection) : base(strConnection) { this.strConnection = strConnection; }
    }
}
