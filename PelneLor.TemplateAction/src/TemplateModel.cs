/*
 * Serializable data holder for a template record with an integer id, a name, a description and an
 * integer default flag. It can be filled property by property after the parameterless constructor,
 * or all at once through the four-argument constructor.
 */
using System;
namespace PelneLor.TemplateAction
{
	/// <summary>
	/// TemplateModel:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class TemplateModel
	{
		public TemplateModel()
		{}
		#region Model
		private int _tp_id;
		private string _tp_name;
		private string _tp_des;
		private int _tp_isdefault;
		public int TP_ID
		{
			set{ _tp_id=value;}
			get{return _tp_id;}
		}
		public string TP_Name
		{
			set{ _tp_name=value;}
			get{return _tp_name;}
		}
		public string TP_Des
		{
			set{ _tp_des=value;}
			get{return _tp_des;}
		}
		public int TP_IsDefault
		{
			set{ _tp_isdefault=value;}
			get{return _tp_isdefault;}
		}
		#endregion Model

        /// <summary>
        /// Assigns each argument through its property, so every backing field takes the matching
        /// argument value.
        /// </summary>
        public TemplateModel(int _TP_ID, string _TP_Name,string _TP_Des,int _TP_IsDefault)
        {
            this.TP_ID = _TP_ID;
            this.TP_Name = _TP_Name;
            this.TP_Des = _TP_Des;
            this.TP_IsDefault = _TP_IsDefault;
        }
	}
}
