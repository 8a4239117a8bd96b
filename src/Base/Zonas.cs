/*
 * Reads every row of tblzonas into Entidades.Base.Zonas objects. GetZonas runs an unfiltered
 * SELECT * through the inherited SqlList, and LoadObjects maps each row by position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.Common;
using MySql.Data.MySqlClient;
using Entidades.Base;

namespace Data.Base
{
    public class Zonas : DALEntity
    {
        private string strConnection;

        /// <summary>
        /// IdZona is read as Int32 from ordinal 0 with no null check, and Descripcion from ordinal
        /// 1, so tblzonas must keep that column order. The cast works only when T is
        /// Entidades.Base.Zonas.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            Entidades.Base.Zonas BEObj = new Entidades.Base.Zonas();

            BEObj.IdZona = DR.GetInt32(0);
            if (!DR.IsDBNull(1)) BEObj.Descripcion = DR.GetString(1);

            return (T)Convert.ChangeType(BEObj, typeof(T));
        }

        public List<Entidades.Base.Zonas> GetZonas(params Enum[] Relations)
        {
            List<Entidades.Base.Zonas> Collection = new List<Entidades.Base.Zonas>();
            string sqlQuery = @" SELECT * from tblzonas";
            Collection = SqlList<Entidades.Base.Zonas>(sqlQuery);
            return Collection;
        }

        public Zonas() : base() { }

        internal Zonas(String ConnectionName, Object Factory) : base(ConnectionName, Factory) { }

        public Zonas(Object Factory, Object Transaction) : base(Factory, Transaction) { }

        public Zonas(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }
    }
}
