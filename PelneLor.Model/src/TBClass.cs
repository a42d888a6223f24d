/*
 * Holds one node of a class tree with its parent, path, depth, order, description and channel.
 * When no URL has been set, it derives a page file name for the node from its ID. It does not read
 * data rows: values arrive through the full-argument constructor or through the setters.
 */
using System;
namespace PelneLor.Model
{
	/// <summary>
	/// TBClass:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class TBClass
    {
        public TBClass()
		{}
        /// <summary>
        /// Assigns each argument straight to its field without any checks, so a null name, path or
        /// description is stored as null.
        /// </summary>
        public TBClass(int class_ID, string class_Name, int parent_ID, string class_Path, int class_Depth, int class_Order, string class_Des, int channel_ID)
        {
            _class_ID = class_ID;
            _class_Name = class_Name;
            _parent_ID = parent_ID;
            _class_Path = class_Path;
            _class_Depth = class_Depth;
            _class_Order = class_Order;
            _class_Des = class_Des;
            _channel_ID = channel_ID;
        }
		#region Model
		/// <summary>
		/// The fields are protected, so derived classes can set them without going through the
		/// properties.
		/// </summary>
		protected int _class_ID;
		protected string  _class_Name;
        protected int _parent_ID;
		protected string  _class_Path;
		protected int _class_Depth;
		protected int _class_Order;
		protected string  _class_Des;
		protected int _channel_ID;
        public int Class_ID
		{
			set{ _class_ID=value;}
			get{return _class_ID;}
		}
		/// <summary>
		/// 类别名称
		/// </summary>
		public string Class_Name
		{
			set{ _class_Name=value;}
			get{return _class_Name;}
		}
		/// <summary>
		/// 上级ID
		/// </summary>
        public int Parent_ID
		{
			set{ _parent_ID=value;}
			get{return _parent_ID;}
		}
		/// <summary>
		/// 完整路径：父路径＋当前ID
		/// 例如 0,3,5,7
		/// </summary>
		public string Class_Path
		{
			set{ _class_Path=value;}
			get{return _class_Path;}
		}
		/// <summary>
		/// 层数+1
		/// </summary>
		public int Class_Depth
		{
			set{ _class_Depth=value;}
			get{return _class_Depth;}
		}
		public int Class_Order
		{
			set{ _class_Order=value;}
			get{return _class_Order;}
		}
		/// <summary>
		/// 描述
		/// </summary>
		public string Class_Des
		{
			set{ _class_Des=value;}
			get{return _class_Des;}
		}
		/// <summary>
		/// 所属于的频道
		/// </summary>
		public int Channel_ID
		{
			set{ _channel_ID=value;}
			get{return _channel_ID;}
		}
		#endregion Model
        /// <summary>
        /// This stays null until it is set. The getter treats both null and an empty string as
        /// unset, so assigning "" brings back the generated name.
        /// </summary>
        private string _classURL;
        /// <summary>
        /// The getter returns _classURL when one was set.
        /// </summary>
        public string ClassURL
        {
            get
            {
               // Otherwise builds "List" + "-" + ID + ".html", so ID 7 gives "List-7.html".
               if (!string.IsNullOrEmpty(_classURL))
                   return _classURL;
               return string.Format("{0}.html", "List" + "-" + this.Class_ID);
            }
            set {
                _classURL = value;
            }
        }
      

	}
}
