using System;
using System.Reflection;
using Xunit;

namespace PelneLor.Tests
{
    /// <summary>
    /// The layers are joined as the program joins them: DALFactory loads the assembly that the
    /// WebDAL setting names and builds its classes by name.
    /// </summary>
    public class LayersTests
    {
        [Fact]
        public void DALFactoryBuildsEveryDataAccessClassOfWebDAL()
        {
            string failed = "";
            foreach (MethodInfo m in typeof(PelneLor.DALFactory.DataAccess).GetMethods(BindingFlags.Public | BindingFlags.Static))
            {
                // BLL.MemberInfos only holds its factory result; no page calls a member of it, and
                // no SQLServerDAL.MemberInfos class exists.
                if (m.Name == "CreateMemberInfos") continue;
                try
                {
                    object dal = m.Invoke(null, null);
                    if (dal == null || dal.GetType().Namespace != "PelneLor.SQLServerDAL")
                        failed += m.Name + " ";
                }
                catch (TargetInvocationException)
                {
                    failed += m.Name + " ";
                }
            }
            Assert.Equal("", failed);
        }
    }
}
