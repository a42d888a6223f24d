/*
 * Plain data holder that pairs an integer product ID with a product name, using get/set properties
 * over private backing fields.
 */
namespace PelneLor.DBUtility
{
    public class ProList
    {
        private int _ProID;
        /// <summary>
        /// 产品ID
        /// </summary>
        public int ProID
        {
            get { return _ProID; }
            set { _ProID = value; }
        }
        private string _ProName;
        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProName
        {
            get { return _ProName; }
            set { _ProName = value; }
        }

        public ProList()
        { }
    }
}
