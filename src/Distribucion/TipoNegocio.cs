/*
 * Reads all business types from tbltiponegocios. GetTiposNegocios builds a fixed query, and the
 * inherited SqlList maps each row through LoadObjects into an Entidades.Distribucion.TipoNegocio
 * holding id and name.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using System.Data;
using System.Text;
using Entidades.Distribucion;

namespace Data.Distribucion
{
    public class TipoNegocio : DALEntity
    {
        string strConnection;

        /// <summary>
        /// With SELECT *, the first two table columns must be the Int64 id and the name; the id has
        /// no null check, and a null name leaves Nombre unset.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            Entidades.Distribucion.TipoNegocio BEObject = new Entidades.Distribucion.TipoNegocio();
            BEObject.IdNegocio = DR.GetInt64(0);
            if (!DR.IsDBNull(1))
            {
                BEObject.Nombre = DR.GetString(1);
            }
            return (T)(object)BEObject;
        }

        /// <summary>
        /// Relations is not used; every row is returned, unfiltered and unordered.
        /// </summary>
        public List<Entidades.Distribucion.TipoNegocio> GetTiposNegocios(params Enum[] Relations)
        {

            string strCmd = " SELECT * FROM tbltiponegocios";
            return SqlList<Entidades.Distribucion.TipoNegocio>(strCmd);
        }

        public TipoNegocio() { }
        internal TipoNegocio(string ConnectionName, object Factory) : base(ConnectionName, Factory) { }
        public TipoNegocio(object Factory, object Transaction) : base(Factory, Transaction) { }
        public TipoNegocio(string strConnection) : base(strConnection) { this.strConnection = strConnection; }
    }
}
