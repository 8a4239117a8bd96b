/*
 * Loads every row of tblgrupoclientes as Entidades.Base.GrupoCliente objects. GetGrupos hands an
 * unfiltered two-column query to the inherited SqlList, and the LoadObjects override maps each row
 * by position.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.Common;
using MySql.Data.MySqlClient;
using Entidades.Base;

namespace Data.Base
{
    public class GrupoCliente : DALEntity
    {
        private string strConnection;

        /// <summary>
        /// IdGrupoCliente at ordinal 0 is read unchecked, while a null Descripcion leaves the
        /// property at its default. The ChangeType cast succeeds only when T is
        /// Entidades.Base.GrupoCliente.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            Entidades.Base.GrupoCliente BEObj = new Entidades.Base.GrupoCliente();

            BEObj.IdGrupoCliente = DR.GetString(0);
            if (!DR.IsDBNull(1)) BEObj.Descripcion = DR.GetString(1);

            return (T)Convert.ChangeType(BEObj, typeof(T));
        }

        public List<Entidades.Base.GrupoCliente> GetGrupos(params Enum[] Relations)
        {
            List<Entidades.Base.GrupoCliente> Collection = new List<Entidades.Base.GrupoCliente>();
            string sqlQuery = @" SELECT IdGrupoCliente,Descripcion FROM tblgrupoclientes";
            Collection = SqlList<Entidades.Base.GrupoCliente>(sqlQuery);
            return Collection;
        }

        public GrupoCliente() : base() { }

        internal GrupoCliente(String ConnectionName, Object Factory) : base(ConnectionName, Factory) { }

        public GrupoCliente(Object Factory, Object Transaction) : base(Factory, Transaction) { }

        public GrupoCliente(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }
    }
}
