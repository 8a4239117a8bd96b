/*
 * Fetches a summary text by calling the database function RESUMENDIA with the two date bounds and
 * a type string, each escaped and inlined as a string literal. GetResumen passes the SQL to the
 * inherited SqlSearch helper and returns the Resultado of the entity that LoadObjects builds from
 * column 0.
 */
using System;
using System.Data;
using MySql.Data;
using MySql.Data.MySqlClient;

//Entidades
using Entidades.Reports;

namespace Data.Base
{
    public class IonicRptResumen : DALEntity
    {
        #region Constructors
        public IonicRptResumen() { }
        internal IonicRptResumen(string ConnectionName, object Factory) : base(ConnectionName, Factory) { }
        public IonicRptResumen(object Factory, object Transaction) : base(Factory, Transaction) { }
        public IonicRptResumen(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }
        #endregion
        private string strConnection;

        #region Load
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            Entidades.Reports.IonicRptResumen oEntity = new Entidades.Reports.IonicRptResumen();

            // GetString throws when RESUMENDIA returns NULL, so the function must yield a value
            // for the given arguments.
            oEntity.Resultado = DR.GetString(0);

            return (T)(object)oEntity;
        }
        #endregion



        public String GetResumen(string initDate, string finalDate,string tipo, params Enum[] Relations)
        {
            string sql = "SELECT RESUMENDIA('" + MySqlHelper.EscapeString(initDate ?? "") + "','" + MySqlHelper.EscapeString(finalDate ?? "") + "','"+MySqlHelper.EscapeString(tipo ?? "")+"');";
            return this.SqlSearch<Entidades.Reports.IonicRptResumen>(sql).Resultado ;
        }

    }

}
