/*
 * Loads rows of tblestados into Entidades.Base.Estados objects. GetEstados returns only rows whose
 * tipo is 'P', and SqlList builds each entity through LoadObjects.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Entidades.Base;

namespace Data.Base
{
    public class Estados : Data.DALEntity
    {
        private string strConnection;

        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            Entidades.Base.Estados lo = new Entidades.Base.Estados();
            lo.IdEstado = DR.GetInt32(0);
            if (!DR.IsDBNull(1))
                lo.Estado = DR.GetString(1);
            if (!DR.IsDBNull(2))
                lo.Tipo = DR.GetString(2);
            return (T)(object)lo;

        }


        public List<Entidades.Base.Estados> GetEstados(params Enum[] Relations)
        {
            // SELECT * feeds LoadObjects by position, so it relies on the table's first three
            // columns being the Int32 id, the estado text and the tipo text. Relations is ignored.
            string strSQL = " SELECT * from tblestados where tipo = 'P'";
            return SqlList<Entidades.Base.Estados>(strSQL);

        }

        public Estados()
        {

        }

        internal Estados(string ConnectionName, Object Factory)
            : base(ConnectionName, Factory)
        { }

        public Estados(Object Factory, Object Transaction)
            : base(Factory, Transaction)
        { }

        public Estados(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }
               
    }
}
