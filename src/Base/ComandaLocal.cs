using System;
using System.Data;
using MySql.Data.MySqlClient;
using System.Text;
using System.Collections.Generic;

using Entidades;
using Entidades.Base;

namespace Data.Base
{
    /// <summary>
    /// Reads the kitchen ticket stations and their printers.
    /// </summary>
    public class ComandaLocal : DALEntity
    {
        private string strConnection;

        #region  Funciones

        #region Load Object

        /// <summary>
        /// Column 0 is read without a null check. Columns are read by position from SELECT *.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            Entidades.Base.ComandaLocal BEObj = new Entidades.Base.ComandaLocal();

            BEObj.IdComanda = DR.GetString(0);
            if (!DR.IsDBNull(1)) BEObj.Descripcion = DR.GetString(1);
            if (!DR.IsDBNull(2)) BEObj.Impresora = DR.GetString(2);

            return (T)(object)BEObj;
        }

        #endregion

        #region Load Relations




        #endregion

        #region Search and Count



        #endregion

        #region Reports






        #endregion


        #region Comandas

        public List<Entidades.Base.ComandaLocal> GetComandaLocal(params Enum[] Relations)
        {

            List<Entidades.Base.ComandaLocal> Collection = new List<Entidades.Base.ComandaLocal>();
            // Stations with no printer assigned are left out, so every returned row has a printer.
            string sqlServer = " SELECT * from tblcomandalocal where impresora is not null";

            Collection = SqlList<Entidades.Base.ComandaLocal>(sqlServer);
            return Collection;
        }

        #endregion

        #region Simple Querys

        public ComandaLocal()
        { }

        ///<summary> 
        ///Constructor to acces the data base for the entityName: ComandaLocal
        ///</summary> 
        ///<param name="ConnectionName" type="string">
        ///Connection Name from App.Config Connection Section
        ///</param> 
        ///<param name="Factory" type="string">
        ///Connection Name to select the Factory Members
        ///</param>

        internal ComandaLocal(string ConnectionName, Object Factory) : base(ConnectionName, Factory) { }

        ///<summary> 
        ///Constructor to acces the data base for the entityName: ComandaLocal
        ///</summary> 
        ///<param name="Factory" type="string">
        ///Connection Name to select the Factory Members
        ///</param>
        ///<param name="Transaction" type="string">
        ///string to instance a new transaction connection
        ///</param>

        public ComandaLocal(object Factory, object Transaction) : base(Factory, Transaction) { }
        #endregion

        #endregion


        #region Constructors

        public ComandaLocal(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }

        #endregion






    }
}
