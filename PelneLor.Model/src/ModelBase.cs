/*
 * Abstract base for the models: carries a persistence status, New by default, that the derived
 * loaders restore from a row's PersistStatus column.
 */
using System;
namespace PelneLor.Model
{
	/// <summary>
	/// 数据Model的虚基类，为控制层服务。
	/// </summary>
    [Serializable]
	public abstract class ModelBase
	{
		public enum EnumPersistStatus
		{
			New,
			Update,
			Delete
		}
		private EnumPersistStatus mPersistStatus = EnumPersistStatus.New;
		public ModelBase(){}

		public virtual EnumPersistStatus PersistStatus
		{
			get{return mPersistStatus;}
			set{mPersistStatus = value;}
		}
	}
}
