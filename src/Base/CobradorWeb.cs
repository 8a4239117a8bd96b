/*
 * Gives read and write access to the tblcobradorweb table for Entidades.Base.CobradorWeb objects,
 * keyed by IdVendedor. Save chooses its SQL from the entity's statusType, runs it through the
 * inherited Command and marks the entity unchanged. ReturnChild, List and Search build SELECT text
 * for SqlList or SqlSearch, and LoadObjects turns each row into an entity. The caller decides
 * whether Save also disposes the connection, which lets several writes share one.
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
    public class CobradorWeb : DALEntity
    {
		String strConnection;
		//
		// Constructors
		//
		public CobradorWeb() { }

        internal CobradorWeb(String ConnectionName, object Factory) : base (ConnectionName, Factory) { }

		public CobradorWeb (object Factory, object Transaction): base(Factory, Transaction) {}

		/// <summary>
		/// Besides passing the connection string to the base class, keeps its own copy in
		/// strConnection.
		/// </summary>
		public CobradorWeb(string strConnection) : base(strConnection)
		{
			this.strConnection = strConnection;
		}

        /// <summary>
        /// statusType selects the statement. With None no command is created, but the finally block
        /// still disposes the command and, by default, the connection. Every parameter is bound
        /// whatever the statement kind, so a DELETE carries five values it ignores. The key is
        /// taken from the entity's IdVendecdor member.
        /// </summary>
        public void Save(Entidades.Base.CobradorWeb BEObj, Boolean actionDisposeConection = true)
        {
            String strQuery = "";
            if (BEObj.statusType == StatusType.Insert)
            {
                strQuery = " INSERT INTO tblcobradorweb (IdVendedor,Nombre,Direccion, Telefono,Referencia,Email) VALUES(@IdVendedor,@Nombre,@Direccion,@Telefono,@Referencia,@Email) ";
            }
            else if (BEObj.statusType == StatusType.Update)
            {
                strQuery = "UPDATE tblcobradorweb SET " + 




                    " Nombre = @Nombre," +
                    "Direccion = @Direccion," +
                    "Telefono = @Telefono," +
                    "Referencia = @Referencia," +
                    "Email = @Email " +
                    " " +

                    "" +
                    " WHERE IdVendedor = @IdVendedor ";
            }
            else if (BEObj.statusType == StatusType.Delete)
            {
                strQuery = "DELETE FROM tblcobradorweb WHERE IdVendedor = @IdVendedor";
            }
            try
            {
                if (BEObj.statusType != StatusType.None)
                {
                    Command = GetQueryCommand(strQuery);
                							
AddInParameter(Command, "@IdVendedor", DbType.String, BEObj.IdVendecdor);
                																			
AddInParameter(Command, "@Nombre", DbType.String, BEObj.nombre);
                																			
AddInParameter(Command, "@Direccion", DbType.String, BEObj.direccion);
                																			
AddInParameter(Command, "@Telefono", DbType.String, BEObj.telefono);
                																			
AddInParameter(Command, "@Referencia", DbType.String, BEObj.referencia);
                																			
AddInParameter(Command, "@Email", DbType.String, BEObj.email);
                																			
                    Command.ExecuteNonQuery();
                    // This is reached only after the statement succeeds, so the same object can be
                    // saved again after a failure. After success, a repeat Save is a no-op.
                    BEObj.statusType = StatusType.None;
                }
            }
            catch (Exception ex)
            {
                // Callers see only DALException. It keeps the caught exception's message and its
                // InnerException.
                throw new DALException(ex.Message, ex.InnerException);
            }
            finally
            {
                DisposeCommand();
                // The command is disposed on every path. The connection stays open only when the
                // caller passes false.
                if (actionDisposeConection)
                {
                    DisposeConnection();
                }
            }
        }

        internal Entidades.Base.CobradorWeb ReturnMaster(String IdVendedor, params Enum[] Relations)
        {
            return Search(IdVendedor, Relations);
        }

        internal List<Entidades.Base.CobradorWeb> ReturnChild(IEnumerable<String> Keys, params Enum[] Relations)
        {
            // The keys are formatted by KeysArray into the IN list. The relation step is skipped
            // when no rows match or no relations are passed.
            String strQuery = "SELECT * FROM tblcobradorweb WHERE idvendedor IN " + KeysArray(Keys);
            //ejecutar la consulta
            List<Entidades.Base.CobradorWeb> Entity = null;
            Entity = SqlList<Entidades.Base.CobradorWeb>(strQuery);
            if (Entity.Count > 0 && Relations.Count() > 0)
            {
                LoadRelations(Entity, Relations);
            }
            return Entity;
        }

        /// <summary>
        /// Fills an entity from the current row by position: 0 IdVendecdor, 1 nombre, 2 direccion,
        /// 3 telefono, 4 referencia, 5 email. Ordinal 0 is read unconditionally and must not be
        /// NULL. A NULL in any other column leaves that field at its default.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
                Entidades.Base.CobradorWeb _CobradorWeb = new Entidades.Base.CobradorWeb();
                _CobradorWeb.IdVendecdor = DR.GetString(0);
            
            if(!DR.IsDBNull(1)) _CobradorWeb.nombre= DR.GetString(1);
            
            if(!DR.IsDBNull(2)) _CobradorWeb.direccion= DR.GetString(2);
            
            if(!DR.IsDBNull(3)) _CobradorWeb.telefono= DR.GetString(3);
            
            if(!DR.IsDBNull(4)) _CobradorWeb.referencia= DR.GetString(4);
            
            if(!DR.IsDBNull(5)) _CobradorWeb.email= DR.GetString(5);
            
            return (T) (Object) _CobradorWeb;
        }

        protected void LoadRelations(List<Entidades.Base.CobradorWeb> Collection, params Enum[] Relations)
        {

        }

        protected void LoadRelations(Entidades.Base.CobradorWeb BEObj, params Enum[] Relations)
        {

        }

        /// <summary>
        /// Conditions and Order are spliced into the SQL verbatim. For example, Order "Nombre" with
        /// an empty Conditions gives SELECT * FROM tblcobradorweb  ORDER BY Nombre. A null
        /// Conditions throws, and an empty Order leaves ORDER BY with nothing after it.
        /// </summary>
        public List<Entidades.Base.CobradorWeb> List(String Order, String Conditions, params Enum[] Relations)
        {
            String strQuery = "SELECT * FROM tblcobradorweb ";
            strQuery += Conditions.Length > 0 ? " WHERE " + Conditions : "";
            strQuery += " ORDER BY " + Order;
            List<Entidades.Base.CobradorWeb> _list = SqlList<Entidades.Base.CobradorWeb>(strQuery);
            if (_list.Count > 0 && Relations.Count() > 0)
            {
                LoadRelations(_list, Relations);
            }
            return _list;
        }

        public Entidades.Base.CobradorWeb Search(String IdVendedor, params Enum[] Relations)
        {
            // MySqlHelper.EscapeString escapes quote characters before the value is placed between
            // single quotes. A null id is searched as an empty string.
            String strQuery = "SELECT * FROM tblcobradorweb WHERE idvendedor = '" + MySqlHelper.EscapeString(IdVendedor ?? "") + "'";
            Entidades.Base.CobradorWeb BEObj = SqlSearch<Entidades.Base.CobradorWeb>(strQuery);
            if (BEObj != null)
            {
                LoadRelations(BEObj, Relations);
            }
            return BEObj;
        }


    }
}
