/*
 * Holds one picture of a product's gallery, tied to the product by Pro_ID, with its address,
 * description and title. It has no DataRow constructor or loader and does not derive from
 * ModelBase, so it is filled only through its setters.
 */
using TryCode;

namespace PelneLor.Model
{
   /// <summary>
    /// 产品图片
   ///</summary>
        public class PelneLor_ProGallery
        {
            /// <summary>
            /// Non-nullable, so a new instance reports gallery number 0 until it is set.
            /// </summary>
            private int _prog_id;
            ///<summary>
            /// 产品相册编号
            ///</summary>
            public int ProG_ID
            {
                set
                {
                    _prog_id = value;
                }
                get
                {
                    return _prog_id;
                }
            }
            /// <summary>
            /// Nullable, so a picture not yet tied to a product reports null rather than 0.
            /// </summary>
            private int? _pro_id;
            ///<summary>
            /// 产品编号
            ///</summary>
            public int? Pro_ID
            {
                set
                {
                    _pro_id = value;
                }
                get
                {
                    return _pro_id;
                }
            }
            /// <summary>
            /// This string, like the description and title, starts as null until it is set.
            /// </summary>
            private string _prog_imageaddress;
            ///<summary>
            /// 图片地址
            ///</summary>
            public string ProG_ImageAddress
            {
                set
                {
                    _prog_imageaddress = value;
                }
                get
                {
                    return _prog_imageaddress;
                }
            }
            private string _prog_descriptoin;
            ///<summary>
            /// 图片描述
            ///</summary>
            public string ProG_Descriptoin
            {
                set
                {
                    _prog_descriptoin = value;
                }
                get
                {
                    return _prog_descriptoin;
                }
            }
            private string _prog_title;
            ///<summary>
            /// 图片标题
            ///</summary>
            public string ProG_Title
            {
                set
                {
                    _prog_title = value;
                }
                get
                {
                    return _prog_title;
                }
            }

        }
}
