/*
 * Reads rows from tblcuentas where estado is 1 and nivel is 6 and turns them into
 * Entidades.Base.Cuentas objects. GetCuentas passes its fixed query to the inherited SqlList, and
 * the LoadObjects override maps each reader row by column position, so its ordinals follow the
 * SELECT column order.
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
    public class Cuentas : DALEntity
    {
        private string strConnection;

        /// <summary>
        /// IdCuenta at ordinal 0 is read without a null check, while null Descripcion, Nivel or
        /// Estado values leave the entity defaults. Convert.ChangeType returns the object unchanged
        /// only when T is this entity type and throws InvalidCastException otherwise.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            Entidades.Base.Cuentas BEObj = new Entidades.Base.Cuentas();

            BEObj.IdCuenta = DR.GetString(0);
            if (!DR.IsDBNull(1)) BEObj.Descripcion = DR.GetString(1);
            if (!DR.IsDBNull(2)) BEObj.Nivel = DR.GetInt32(2);
            if (!DR.IsDBNull(3)) BEObj.Estado = DR.GetInt32(3);

            return (T)Convert.ChangeType(BEObj, typeof(T));
        }
        public List<Entidades.Base.Cuentas> GetCuentas(params Enum[] Relations)
        {
            List<Entidades.Base.Cuentas> Collection = new List<Entidades.Base.Cuentas>();
            string sqlQuery = @" SELECT IdCuenta,Descripcion,Nivel,Estado from tblcuentas where estado = 1 and nivel = 6";
            Collection = SqlList<Entidades.Base.Cuentas>(sqlQuery);
            return Collection;
        }
        public Cuentas() : base() { }

        internal Cuentas(String ConnectionName, Object Factory) : base(ConnectionName, Factory) { }

        public Cuentas(Object Factory, Object Transaction) : base(Factory, Transaction) { }

        public Cuentas(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }
    }
}
