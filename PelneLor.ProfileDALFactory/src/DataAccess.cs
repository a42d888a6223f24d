using System.Reflection;

using PelneLor.IProfileDAL;



namespace PelneLor.ProfileDALFactory

{
	/// <summary>

	/// 实现用户配置的数据抽象工厂类。

	/// </summary>

	public sealed class DataAccess

	{
	
	    /// <summary>
	    /// The "ProfileDAL" setting is read once per process; changing it requires a restart to
	    /// take effect.
	    /// </summary>
	    private static readonly string profilePath =System.Configuration.ConfigurationSettings.AppSettings["ProfileDAL"]; 
		

		  public static IYXShopProfileProvider CreatePelneLorProfileProvider()

        {
			// The setting doubles as assembly name and namespace, e.g. "X" loads assembly X and
			// type X.PelneLorProfileProvider.
			string className = profilePath + ".PelneLorProfileProvider";

			return (IYXShopProfileProvider)Assembly.Load(profilePath).CreateInstance(className);    

        }



	}

}
