/*
 * Reads the invoice parameter row of tblparfacturalocal into Entidades.Base.ParFacturaLocal.
 * Search issues one unfiltered SELECT, SqlSearch maps the result through LoadObjects, and
 * LoadRelations is called only when an object came back.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MySql.Data.MySqlClient;
using System.Data;
namespace Data.Base
{
    public class ParFacturaLocal : Data.DALEntity
    {
        private string strConnection;

        public ParFacturaLocal()
        {

        }

        internal ParFacturaLocal(string ConnectionName, Object Factory)
            : base(ConnectionName, Factory)
        { }

        public ParFacturaLocal(Object Factory, Object Transaction)
            : base(Factory, Transaction)
        { }

        public ParFacturaLocal(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }
        
        /// <summary>
        /// Columns are read by position in the order of the SELECT in Search. Column 0 IdParametro
        /// is text read with no null check, 1 to 4 are Int32, 5 Servicio is a double, and 6 to 8
        /// are text. A NULL column leaves the entity's default value.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            Entidades.Base.ParFacturaLocal lo = new Entidades.Base.ParFacturaLocal();
            lo.IdParametro = DR.GetString(0);
            if (!DR.IsDBNull(1))
                lo.Transaccion = DR.GetInt32(1);
            if (!DR.IsDBNull(2))
                lo.Inventario = DR.GetInt32(2);
            if (!DR.IsDBNull(3))
                lo.Par1 = DR.GetInt32(3);
            if (!DR.IsDBNull(4))
                lo.Par2 = DR.GetInt32(4);
            if (!DR.IsDBNull(5))
                lo.Servicio = DR.GetDouble(5);
            if (!DR.IsDBNull(6))
                lo.Par3 = DR.GetString(6);
            if (!DR.IsDBNull(7))
                lo.Par4 = DR.GetString(7);
            if (!DR.IsDBNull(8))
                lo.Par5 = DR.GetString(8);
            return (T)(object)lo;

        }

        protected void LoadRelations(List<Entidades.Base.ParFacturaLocal> Collection, params Enum[] Relations)
        {
        }

        protected void LoadRelations(Entidades.Base.ParFacturaLocal BEObj, params Enum[] Relations)
        {
        }

        public Entidades.Base.ParFacturaLocal Search(params Enum[] Relations)
        {

            // The query has no WHERE clause, so the result depends on which row of the full table
            // SqlSearch takes.
            string strSQL = "SELECT IdParametro,Transaccion,Inventario,Par1,Par2,Servicio,Par3,Par4,Par5 FROM tblparfacturalocal";
            Entidades.Base.ParFacturaLocal BEObj = SqlSearch<Entidades.Base.ParFacturaLocal>(strSQL);

            if (BEObj != null)
                LoadRelations(BEObj, Relations);

            return BEObj;

        }
    }
}
