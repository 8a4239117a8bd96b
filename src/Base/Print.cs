/*
 * Reads and writes rows of tblprint, one per IdEmpresa, each holding name, tax id, address, phone,
 * web and email fields for an Entidades.Base.Print object. Save picks an INSERT, UPDATE or DELETE
 * statement from statusType and runs it as a parameterized text command. Reads go through SqlList
 * or SqlSearch, which map rows with LoadObjects. Both LoadRelations hooks are empty, so any
 * Relations argument has no effect on the result.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using Entidades;

namespace Data.Base
{
    public class Print : DALEntity
    {
        private string strConnection;        
        public Print() { }
        internal Print(string ConnectionName, object Factory) : base(ConnectionName, Factory) { }
        public Print(object Factory, object Transaction) : base(Factory, Transaction) { }
        public Print(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }


        /// <summary>
        /// Every statement receives all seven parameters. UPDATE and DELETE locate the row by
        /// IdEmpresa, which the UPDATE leaves unchanged. UnChanged objects cause no database work,
        /// and the command is disposed even when execution fails.
        /// </summary>
        public void Save(Entidades.Base.Print BEObj, bool actionDisposeConection = true)
        {
            string strSQL = "";
            if (BEObj.statusType == StatusType.New)
                strSQL = @" INSERT INTO tblprint (IdEmpresa,Nombre,Nit,Direccion,Telefono,WWWW,Email) VALUES(@IdEmpresa,@Nombre,@Nit,@Direccion,@Telefono,@WWWW,@Email) ";
            else if (BEObj.statusType == StatusType.Edited)
                strSQL = @"UPDATE tblprint SET  Nombre = @Nombre,Nit = @Nit,Direccion = @Direccion,Telefono = @Telefono,WWWW = @WWWW,Email = @Email WHERE IdEmpresa = @IdEmpresa ";
            else if (BEObj.statusType == StatusType.Destroy)
                strSQL = @"DELETE FROM tblprint WHERE IdEmpresa = @IdEmpresa";
            try
            {
                if (BEObj.statusType != StatusType.UnChanged)
                {
                    Command = GetQueryCommand(strSQL);
                    // IdEmpresa is bound as a string here and read with GetString in LoadObjects.
                    AddInParameter(Command, "@IdEmpresa", DbType.String, BEObj.IdEmpresa);
                    AddInParameter(Command, "@Nombre", DbType.String, BEObj.Nombre);
                    AddInParameter(Command, "@Nit", DbType.String, BEObj.Nit);
                    AddInParameter(Command, "@Direccion", DbType.String, BEObj.Direccion);
                    AddInParameter(Command, "@Telefono", DbType.String, BEObj.Telefono);
                    AddInParameter(Command, "@WWWW", DbType.String, BEObj.WWWW);
                    AddInParameter(Command, "@Email", DbType.String, BEObj.Email);

                    Command.ExecuteNonQuery();
                    // The status is reset only after a successful execution, so a failed save
                    // leaves the object still marked for its action.
                    BEObj.statusType = StatusType.UnChanged;
                }
            }
            catch (Exception ex)
            {
                // The new DALException keeps the message and the InnerException of the caught
                // exception, not the caught exception itself.
                throw new DALException(ex.Message, ex.InnerException);
            }
            finally
            {
                this.DisposeCommand();
                if (actionDisposeConection)
                    this.DisposeConnection();
            }
        }

        /// <summary>
        /// Widens the int key to long and delegates to Search.
        /// </summary>
        internal Entidades.Base.Print ReturnMaster(int IdEmpresa, params Enum[] Relations)
        {
            return Search(IdEmpresa, Relations);
        }

        /// <summary>
        /// KeysArray builds the IN list from the string keys. Relations are handed on only when
        /// rows were found.
        /// </summary>
        internal List<Entidades.Base.Print> ReturnChild(IEnumerable<string> Keys, params Enum[] Relations)
        {
            string strSQL = @"SELECT * FROM tblprint WHERE IdEmpresa IN " + KeysArray(Keys);
            List<Entidades.Base.Print> Collection = null;
            Collection = SqlList<Entidades.Base.Print>(strSQL);
            if (Collection.Count > 0 && Relations.Count() > 0)
            {
                LoadRelations(Collection, Relations);
            }
            return Collection;
        }

        /// <summary>
        /// Reads by position, so the SELECT * queries depend on tblprint's columns being IdEmpresa,
        /// Nombre, Nit, Direccion, Telefono, WWWW, Email in that order. Column 0 has no null check;
        /// NULLs elsewhere leave the property unset.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            Entidades.Base.Print BEObj = new Entidades.Base.Print();
            BEObj.IdEmpresa = DR.GetString(0);
            if (!DR.IsDBNull(1)) BEObj.Nombre = DR.GetString(1);
            if (!DR.IsDBNull(2)) BEObj.Nit = DR.GetString(2);
            if (!DR.IsDBNull(3)) BEObj.Direccion = DR.GetString(3);
            if (!DR.IsDBNull(4)) BEObj.Telefono = DR.GetString(4);
            if (!DR.IsDBNull(5)) BEObj.WWWW = DR.GetString(5);
            if (!DR.IsDBNull(6)) BEObj.Email = DR.GetString(6);

            return (T)(object)BEObj;
        }

        /// <summary>
        /// Both hooks are empty, so List, ReturnChild and Search return objects exactly as
        /// LoadObjects built them.
        /// </summary>
        protected void LoadRelations(List<Entidades.Base.Print> Collection, params Enum[] Relations)
        {
        }

        protected void LoadRelations(Entidades.Base.Print BEObj, params Enum[] Relations)
        {
        }

        /// <summary>
        /// Conditions follows WHERE as given, an empty string omits the clause, and a null throws.
        /// Order is always appended and must name at least one column.
        /// </summary>
        public List<Entidades.Base.Print> List(string Order, string Conditions, params Enum[] Relations)
        {
            string strSQL = @"SELECT * FROM tblprint ";

            strSQL += Conditions.Length > 0 ? " WHERE " + Conditions : "";

            strSQL += " ORDER BY " + Order;

            List<Entidades.Base.Print> Collection = SqlList<Entidades.Base.Print>(strSQL);
            if (Collection.Count > 0 && Relations.Count() > 0)
            {
                LoadRelations(Collection, Relations);
            }
            return Collection;
        }

        public Entidades.Base.Print Search(long IdEmpresa, params Enum[] Relations)
        {
            // The long id is written into the SQL as a numeric literal. When no row matches, the
            // result is null.
            string strSQL = @"SELECT * FROM tblprint WHERE IdEmpresa = " + IdEmpresa;

            Entidades.Base.Print BEObj = SqlSearch<Entidades.Base.Print>(strSQL);

            if (BEObj != null)
                LoadRelations(BEObj, Relations);

            return BEObj;
        }
    }
}
