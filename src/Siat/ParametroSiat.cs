/*
 * Reads rows of the tblparametrosiat table into Entidades.Siat.ParametroSiat objects using the
 * DALEntity helpers; no write path is defined here. SearchById builds a SELECT on IdRegistro, and
 * SqlSearch runs it and maps the first row through LoadObjects. The connection is then closed
 * unless a transaction is open.
 */
namespace Data.Siat
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using Entidades.Siat;

    public class ParametroSiat : DALEntity
    {
        private string strConnection;

        public ParametroSiat()
        {
        }

        internal ParametroSiat(string ConnectionName, object Factory)
            : base(ConnectionName, Factory)
        {
        }

        public ParametroSiat(object Factory, object Transaction)
            : base(Factory, Transaction)
        {
        }

        public ParametroSiat(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }
        
        
        /// <summary>
        /// Columns are read by position: position 0 is IdRegistro as a non-null Int32, followed by
        /// IdAmbiente as an Int32 and four strings. A NULL in any of these later columns keeps the
        /// entity's default.
        /// </summary>
        protected override T LoadObjects<T>(MySql.Data.MySqlClient.MySqlDataReader DR)
        {
            Entidades.Siat.ParametroSiat obj = new Entidades.Siat.ParametroSiat();
            obj.IdRegistro = DR.GetInt32(0);
            if (!DR.IsDBNull(1))
                obj.IdAmbiente = DR.GetInt32(1);
            if (!DR.IsDBNull(2))
                obj.IdSistema = DR.GetString(2);
            if (!DR.IsDBNull(3))
                obj.IdEmpresa = DR.GetString(3);
            if (!DR.IsDBNull(4))
                obj.Nit = DR.GetString(4);
            if (!DR.IsDBNull(5))
                obj.Cuis = DR.GetString(5);
            return (T)(object)obj;
        }

        protected void LoadRelations(List<Entidades.Siat.ParametroSiat> Collection, params Enum[] Relations)
        {
        }

        protected void LoadRelations(Entidades.Siat.ParametroSiat BEObj, params Enum[] Relations)
        {
        }

        /// <summary>
        /// Busqueda por llave principal
        /// </summary>
        /// <param name="id">ID Principal</param>
        /// <param name="Relations">Relaciones desarrolladas en el objeto</param>
        /// <returns>Objeto a retornar</returns>
        public Entidades.Siat.ParametroSiat SearchById(string id, params Enum[] Relations)
        {
            // The id arrives as a string and is escaped and quoted, so SearchById("3") compares
            // IdRegistro = '3', and a null id looks for an empty string.
            string strQuery = "SELECT * FROM tblparametrosiat WHERE IdRegistro = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(id ?? "") + "'";

            // SqlSearch returns null when no row matches; in that case the relation hook is not
            // called.
            Entidades.Siat.ParametroSiat obj = SqlSearch<Entidades.Siat.ParametroSiat>(strQuery);
            if (obj != null)
                LoadRelations(obj, Relations);

            return obj;
        }
    }
}
