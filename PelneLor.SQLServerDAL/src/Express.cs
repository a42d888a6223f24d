/*
 * Reads and writes express-company rows through the stored procedures named UP_PelneLor_Express_*,
 * and each call runs its own SqlHelper command against Configuration.ConnectionString. Each method
 * builds a typed SqlParameter array, copies model fields into it by index, and runs the procedure.
 * The array's order and sizes must match what that procedure declares. Reads turn each returned
 * DataRow into a PelneLor.Model.Express through that model's DataRow constructor. No state is kept
 * between calls, so the methods can be called in any order.
 */
using System.Data;
using System.Data.SqlClient;
using PelneLor.IDAL;
using PelneLor.DALProfile;
using System.Collections.Generic;
using PelneLor.Model;
namespace PelneLor.SQLServerDAL
{
	/// <summary>
	/// 数据访问类:快递公司
	/// </summary>
	public class Express:IExpress
	{
		public Express()
		{}
        public int GetMaxId()
        {
            return 0;
        }
		/// <summary>
		/// 是否存在表YXShop_Express中相应的数据
		/// </summary>
		public bool Exists(int EX_Id)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@EX_Id", SqlDbType.Int,4)			};
			parameters[0].Value = EX_Id;

			// Exists reuses the GetModel procedure rather than a dedicated one. Only a null
			// scalar, as when no row comes back, counts as absent. Any other returned object
			// counts as present.
			object obj = SqlHelper.ExecuteScalar(Configuration.ConnectionString,CommandType.StoredProcedure, "UP_PelneLor_Express_GetModel", parameters);
			if (obj == null)
			{
				return false;
			}
			else
			{
				return true;
			}
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(PelneLor.Model.Express model)
		{
			// The array order is mirrored by the index assignments below, so adding or moving a
			// field means changing both together.
			SqlParameter[] parameters = {
					new SqlParameter("@EX_Name", SqlDbType.VarChar,20),
					new SqlParameter("@EX_FullName", SqlDbType.VarChar,50),
					new SqlParameter("@EX_Address", SqlDbType.VarChar,200),
					new SqlParameter("@EX_Phone", SqlDbType.VarChar,15),
					new SqlParameter("@EX_Person", SqlDbType.VarChar,20),
					new SqlParameter("@EX_NumStr", SqlDbType.VarChar,200)};
			parameters[0].Value = model.EX_Name;
			parameters[1].Value = model.EX_FullName;
			parameters[2].Value = model.EX_Address;
			parameters[3].Value = model.EX_Phone;
			parameters[4].Value = model.EX_Person;
			parameters[5].Value = model.EX_NumStr;

			// The method returns the count reported by ExecuteNonQuery, not the EX_Id of the new
			// row.
			return SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure,
			"UP_PelneLor_Express_ADD", parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(PelneLor.Model.Express model)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@EX_Id", SqlDbType.Int,4),
					new SqlParameter("@EX_Name", SqlDbType.VarChar,20),
					new SqlParameter("@EX_FullName", SqlDbType.VarChar,50),
					new SqlParameter("@EX_Address", SqlDbType.VarChar,200),
					new SqlParameter("@EX_Phone", SqlDbType.VarChar,15),
					new SqlParameter("@EX_Person", SqlDbType.VarChar,20),
					new SqlParameter("@EX_NumStr", SqlDbType.VarChar,200)};
			// EX_Id takes index 0 to identify the row, which shifts every other field one index
			// later than in Add.
			parameters[0].Value = model.EX_Id;
			parameters[1].Value = model.EX_Name;
			parameters[2].Value = model.EX_FullName;
			parameters[3].Value = model.EX_Address;
			parameters[4].Value = model.EX_Phone;
			parameters[5].Value = model.EX_Person;
			parameters[6].Value = model.EX_NumStr;

			SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure,
			"UP_PelneLor_Express_Update", parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int EX_Id)
		{
			
			SqlParameter[] parameters = {
					new SqlParameter("@EX_Id", SqlDbType.Int,4)			};
			parameters[0].Value = EX_Id;

			SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.StoredProcedure,
			"UP_PelneLor_Express_Delete", parameters);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PelneLor.Model.Express GetModel(int EX_Id)
		{
			
			SqlParameter[] parameters = {
					new SqlParameter("@EX_Id", SqlDbType.Int,4)			};
			parameters[0].Value = EX_Id;

			PelneLor.Model.Express model=null;
			DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure,
			"UP_PelneLor_Express_GetModel", parameters).Tables[0];
			// With several rows, each pass replaces model, so the last row wins. With no rows, the
			// loop never runs and null is returned.
			foreach (DataRow dr in dt.Rows)
			{
				model = new PelneLor.Model.Express(dr);
			}
			return model;
		}


		/// <summary>
		/// 得到所有对象实体
		/// </summary>
		public List<PelneLor.Model.Express> GetList()
		{
            List<PelneLor.Model.Express> list = new List<Model.Express>();
			// Null is passed for the parameters because the list procedure is called with none. An
			// empty result table yields an empty list, never null.
			DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure,
			"UP_PelneLor_Express_GetList",null).Tables[0];
			foreach (DataRow dr in dt.Rows)
			{
                list.Add(new PelneLor.Model.Express(dr));
			}
			return list;
		}

	}
}
