/*
 * Stores and retrieves company records in tblempresas as Entidades.Base.Company objects, keyed by
 * IdEmpresa. Save builds its statement from statusType, binds the eight fields, runs it and resets
 * the status. List and Search select an explicit column list ending with the binary Logo column,
 * and LoadObjects maps that list by ordinal, turning the logo into Base64 text. Search and
 * ReturnMaster take no key, and Save leaves the connection open only when the caller passes false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Entidades;
using Entidades.Base;
using MySql.Data.MySqlClient;

namespace Data.Base
{
    public class Company : DALEntity
    {
        String strConnection;
        public Company() { }

        internal Company(String ConnectionName, object Factory) : base(ConnectionName, Factory) { }

        public Company(object Factory, object Transaction) : base(Factory, Transaction) { }

        /// <summary>
        /// The connection string goes to the base class, and a copy is kept in strConnection.
        /// </summary>
        public Company(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }


        /// <summary>
        /// A statusType of None skips the command and the write entirely, though the finally block
        /// still disposes. All eight parameters are bound for each kind of statement, so DELETE
        /// receives seven it does not use.
        /// </summary>
        public void Save(Entidades.Base.Company BEObj, Boolean actionDisposeConection = true)
        {
            String strQuery = "";
            if (BEObj.statusType == StatusType.Insert)
            {
                strQuery = " INSERT INTO tblempresas (IdEmpresa,Nombre,Nit, IdCobrador,Direccion,Telefono,www,Email) VALUES(@IdEmpresa,@Nombre,@Nit,@IdCobrador,@Direccion,@Telefono,@www,@Email) ";
            }
            else if (BEObj.statusType == StatusType.Update)
            {
                strQuery = "UPDATE tblempresas SET " +

                    " Nombre = @Nombre," +
                    "Nit = @Nit," +
                    "IdCobrador = @IdCobrador," +
                    "Direccion = @Direccion," +
                    "Telefono = @Telefono," +
                    "www = @www," +
                    "Email = @Email " +
                    " " +

                    "" +
                    " WHERE IdEmpresa = @IdEmpresa ";
            }
            else if (BEObj.statusType == StatusType.Delete)
            {
                strQuery = "DELETE FROM tblempresas WHERE IdEmpresa = @IdEmpresa";
            }
            try
            {
                if (BEObj.statusType != StatusType.None)
                {
                    Command = GetQueryCommand(strQuery);

                    AddInParameter(Command, "@IdEmpresa", DbType.String, BEObj.IdEmpresa);

                    AddInParameter(Command, "@Nombre", DbType.String, BEObj.Nombre);

                    AddInParameter(Command, "@Nit", DbType.String, BEObj.Nit);

                    AddInParameter(Command, "@IdCobrador", DbType.String, BEObj.IdCobrador);

                    AddInParameter(Command, "@Direccion", DbType.String, BEObj.Direccion);

                    AddInParameter(Command, "@Telefono", DbType.String, BEObj.Telefono);

                    AddInParameter(Command, "@www", DbType.String, BEObj.www);

                    AddInParameter(Command, "@Email", DbType.String, BEObj.Email);
                    

                    Command.ExecuteNonQuery();
                    // Set only after the statement succeeds, so a failed save keeps its status for
                    // a retry.
                    BEObj.statusType = StatusType.None;
                }
            }
            catch (Exception ex)
            {
                // Rethrows as DALException, keeping the message and the InnerException of the
                // caught exception.
                throw new DALException(ex.Message, ex.InnerException);
            }
            finally
            {
                DisposeCommand();
                // The command is always disposed, and the connection only when this flag is true,
                // which is the default.
                if (actionDisposeConection)
                {
                    DisposeConnection();
                }
            }
        }

        /// <summary>
        /// Takes no key and returns whatever Search returns.
        /// </summary>
        internal Entidades.Base.Company ReturnMaster(params Enum[] Relations)
        {
            return Search(Relations);
        }

        internal List<Entidades.Base.Company> ReturnChild(IEnumerable<String> Keys, params Enum[] Relations)
        {
            String strQuery = "SELECT * FROM tblempresas WHERE IdEmpresa IN " + KeysArray(Keys);
            //ejecutar la consulta
            List<Entidades.Base.Company> Entity = null;
            Entity = SqlList<Entidades.Base.Company>(strQuery);
            if (Entity.Count > 0 && Relations.Count() > 0)
            {
                LoadRelations(Entity, Relations);
            }
            return Entity;
        }

        /// <summary>
        /// Ordinals follow the column list used by List and Search: 0 IdEmpresa, 1 Nombre, 2 Nit, 3
        /// Direccion, 4 Telefono, 5 Www, 6 Email, 7 Logo. Ordinal 0 must not be NULL, and any other
        /// NULL leaves its field at its default.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            Entidades.Base.Company _Company = new Entidades.Base.Company();
            _Company.IdEmpresa = DR.GetString(0);

            if (!DR.IsDBNull(1)) _Company.Nombre = DR.GetString(1);

            if (!DR.IsDBNull(2)) _Company.Nit = DR.GetString(2);

            if (!DR.IsDBNull(3)) _Company.Direccion = DR.GetString(3);

            if (!DR.IsDBNull(4)) _Company.Telefono = DR.GetString(4);

            if (!DR.IsDBNull(5)) _Company.www = DR.GetString(5);

            if (!DR.IsDBNull(6)) _Company.Email = DR.GetString(6);


            // The raw bytes are stored as Base64 text. For example, the bytes 01 02 03 become
            // "AQID".
            if (!DR.IsDBNull(7))
                _Company.Logo = Convert.ToBase64String((byte[])DR[7]);

            
            return (T)(Object)_Company;
        }

        protected void LoadRelations(List<Entidades.Base.Company> Collection, params Enum[] Relations)
        {

        }

        protected void LoadRelations(Entidades.Base.Company BEObj, params Enum[] Relations)
        {

        }

        /// <summary>
        /// Conditions and Order are placed into the SQL as written. An empty Conditions adds no
        /// WHERE, and a null one throws. Order must not be empty because ORDER BY is always
        /// appended.
        /// </summary>
        public List<Entidades.Base.Company> List(String Order, String Conditions, params Enum[] Relations)
        {
            String strQuery = "SELECT IdEmpresa,Nombre,Nit,Direccion,Telefono,Www,Email,Logo FROM tblempresas ";
            strQuery += Conditions.Length > 0 ? " WHERE " + Conditions : "";
            strQuery += " ORDER BY " + Order;
            List<Entidades.Base.Company> _list = SqlList<Entidades.Base.Company>(strQuery);
            if (_list.Count > 0 && Relations.Count() > 0)
            {
                LoadRelations(_list, Relations);
            }
            return _list;
        }

        public Entidades.Base.Company Search(params Enum[] Relations)
        {
            // Selects the same columns as List with no WHERE clause, so no key narrows the query.
            String strQuery = "SELECT IdEmpresa,Nombre,Nit,Direccion,Telefono,Www,Email,Logo FROM tblempresas";
            Entidades.Base.Company BEObj = SqlSearch<Entidades.Base.Company>(strQuery);
            if (BEObj != null)
            {
                LoadRelations(BEObj, Relations);
            }
            return BEObj;
        }


    }
}
