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
	/// Reads the colour bands used to mark service time: each row holds a start value, an end value
	/// and a colour.
	/// </summary>
	public class TiempoLocal : DALEntity
	{
		private string strConnection;

		#region  Funciones

		#region Load Object

		/// <summary>
		/// Columns are read by position from SELECT *, so the table's column order must stay id,
		/// start, end, colour.
		/// </summary>
		protected override T LoadObjects<T>(MySqlDataReader DR)
		{
			Entidades.Base.TiempoLocal BEObj = new Entidades.Base.TiempoLocal();

			BEObj.IdTiempoLocal = DR.GetInt32(0);
			if (!DR.IsDBNull(1)) BEObj.Inicio = DR.GetInt32(1);
			if (!DR.IsDBNull(2)) BEObj.Fin = DR.GetInt32(2);
			if (!DR.IsDBNull(3)) BEObj.Color = DR.GetString(3);

			return (T)(object)BEObj;
		}

		#endregion

		#region Load Relations

		#endregion

		#region Search and Count



		#endregion

		#region Reports




		#endregion


		#region Tiempos

		/// <summary>
		/// All bands are returned in database order, with no ORDER BY. Callers that need the bands
		/// in range order must sort them themselves.
		/// </summary>
		public List<Entidades.Base.TiempoLocal> GetTiemposLocal(params Enum[] Relations)
		{

			List<Entidades.Base.TiempoLocal> Collection = new List<Entidades.Base.TiempoLocal>();
			string sqlServer = " SELECT * from tbltiempolocal";

			Collection = SqlList<Entidades.Base.TiempoLocal>(sqlServer);
			return Collection;
		}


		#endregion

		#region Simple Querys

		public TiempoLocal()
		{ }

		///<summary> 
		///Constructor to acces the data base for the entityName: TiempoLocal
		///</summary> 
		///<param name="ConnectionName" type="string">
		///Connection Name from App.Config Connection Section
		///</param> 
		///<param name="Factory" type="string">
		///Connection Name to select the Factory Members
		///</param>

		internal TiempoLocal(string ConnectionName, Object Factory) : base(ConnectionName, Factory) { }

		///<summary> 
		///Constructor to acces the data base for the entityName: TiempoLocal
		///</summary> 
		///<param name="Factory" type="string">
		///Connection Name to select the Factory Members
		///</param>
		///<param name="Transaction" type="string">
		///string to instance a new transaction connection
		///</param>

		public TiempoLocal(object Factory, object Transaction) : base(Factory, Transaction) { }
		#endregion

		#endregion


		#region Constructors

		public TiempoLocal(string strConnection) : base(strConnection)
		{
			this.strConnection = strConnection;
		}

		#endregion






	}
}
