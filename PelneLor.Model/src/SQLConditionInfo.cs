using System;

namespace PelneLor.Model
{
	/// <summary>
	/// 查询缩小范围而设的类
	/// </summary>
	[Serializable]
	public class SQLConditionInfo
	{
		/// <summary>
		/// 查询参数
		/// </summary>
		/// <param name="paramname">field</param>
		/// <param name="paramvalue">val</param>
		public SQLConditionInfo(string paramname, object paramvalue)
		{
			// name and value are fixed here and have no setters; both flags start false and are
			// changed only through their properties.
			pname = paramname;
			pvalue = paramvalue;
			_additory = false;
			_blur = false;
		}
		private string pname;
		/// <summary>
		/// The class is [Serializable], so serializing an instance also requires the object held in
		/// value to be serializable.
		/// </summary>
		private object pvalue;
		public string name
		{
			get { return pname; }
		}
		public object value
		{
			get { return pvalue; }
		}

		private bool _additory;
		/// <summary>
		/// Operators =
		/// </summary>
		public bool additory
		{
			set { _additory = value; }
			get { return _additory; }
		}
		private bool _blur;
		/// <summary>
		/// where @value like '%val%'
		/// </summary>
		public bool blur
		{
			set { _blur = value; }
			get { return _blur; }
		}
	
	}
}
