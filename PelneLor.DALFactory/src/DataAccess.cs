/*
 * Hands out data-access objects to the rest of the program without tying it at compile time to any
 * one implementation. Every public factory method uses the assembly name read from the WebDAL app
 * setting. Each method appends a fixed class name to it, loads that assembly, creates a new
 * instance of the class by reflection, and casts it to the matching interface from PelneLor.IDAL.
 * The read-only name is the only shared state, so no call depends on an earlier one and calls can
 * come in any order. Only CreateProProperty goes through the private helper that turns load
 * failures into null; every other method lets exceptions reach its caller.
 */
using System.Reflection;
using System.Configuration;
using PelneLor.IDAL;

namespace PelneLor.DALFactory
{
    /// <summary>
    /// Abstract Factory模式实现的类
    /// </summary>
    public sealed class DataAccess
    {
        /// <summary>
        /// Read once, when the class is first used, and shared by every factory method. The value
        /// serves both as the assembly name passed to Assembly.Load and as the namespace prefix of
        /// every implementation type. For example, "PelneLor.SQLServerDAL" loads that assembly and
        /// builds "PelneLor.SQLServerDAL.Product". So the DAL assembly's name and its root
        /// namespace must be identical. A missing key yields null, which surfaces only when a
        /// factory method calls Assembly.Load.
        /// </summary>
        private static readonly string path = ConfigurationSettings.AppSettings["WebDAL"];


        /// <summary>
        /// 创建IWholesale数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IWholesale CreateWholesale()
        {
            // The string is the full type name given to CreateInstance, which matches it
            // case-sensitively against the types in the loaded assembly. For example, with a
            // WebDAL value of "ShopDal" it is "ShopDal.Wholesale", and that assembly must hold a
            // public class with exactly that namespace and name.
            string ClassNamespace = path + ".Wholesale";
            // CreateInstance calls the public parameterless constructor. If no type has that name
            // it returns null, and casting null to the interface gives null rather than an
            // exception, so a misspelled class name only shows up when the caller uses the result.
            // A class that exists but doesn't implement IWholesale throws InvalidCastException
            // here. A null path makes Assembly.Load throw ArgumentNullException.
            PelneLor.IDAL.IWholesale result = (PelneLor.IDAL.IWholesale)Assembly.Load(path).CreateInstance(ClassNamespace);
            // Nothing is cached: every call builds and returns a separate object, so a caller that
            // wants one shared instance has to keep this reference itself.
            return result;  
        }


        /// <summary>
        /// 创建ITemporarily数据层接口。
        /// </summary>
        public static PelneLor.IDAL.ITemporarily CreateTemporarily()
        {
            // With "ShopDal" this becomes "ShopDal.Temporarily". The class name after the dot must
            // be kept in step with the DAL assembly by hand, since nothing checks it at compile
            // time.
            string ClassNamespace = path + ".Temporarily";
            // Assembly.Load runs on every call. Once the runtime has loaded an assembly of that
            // name it hands back the loaded one, so repeated calls pay for the lookup and the
            // reflection, not for a second load.
            PelneLor.IDAL.ITemporarily result = (PelneLor.IDAL.ITemporarily)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }


        /// <summary>
        /// 创建IDiagramEstablish数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IDiagramEstablish CreateDiagramEstablish()
        {
            // The DiagramEstablish object is created fresh each time, so any state it keeps lasts
            // only as long as the caller holds this instance.
            string ClassNamespace = path + ".DiagramEstablish";
            // A constructor that throws inside the DAL class reaches the caller wrapped in a
            // TargetInvocationException, because this method has no try block.
            PelneLor.IDAL.IDiagramEstablish result = (PelneLor.IDAL.IDiagramEstablish)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;

        }


        /// <summary>
        /// 创建IMemberRank数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IMemberRand CreateMemberRank()
        {
            // The class built here is MemberRand and the interface is IMemberRand, whatever the
            // method name says. CreateMemberRand further down looks up the same class, so both
            // methods return equivalent but separate objects.
            string ClassNamespace = path + ".MemberRand";
            PelneLor.IDAL.IMemberRand result = (PelneLor.IDAL.IMemberRand)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;

        }



        /// <summary>
        /// 创建IBankAccount数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IBankAccount CreateBankAccount()
        {
            // For "ShopDal" the type looked up is "ShopDal.BankAccount". The class's own namespace
            // in the DAL assembly must equal the configured name exactly, including case.
            string ClassNamespace = path + ".BankAccount";
            // If the assembly named in the setting can't be found, Assembly.Load throws
            // FileNotFoundException and the caller receives it unchanged.
            PelneLor.IDAL.IBankAccount result = (PelneLor.IDAL.IBankAccount)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }


        /// <summary>
        /// 创建YXshop_QueHuoShop数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IYXshop_QueHuoShop CreateQueHuoShop()
        {
            // The class name must match the implementing class, not the interface. Here the
            // interface is IYXShop_QueHuoShop but the class looked up is PelneLor_QueHuoShop, and
            // renaming either side breaks the lookup without a compile error.
            string ClassNamespace = path + ".PelneLor_QueHuoShop";
            // If PelneLor_QueHuoShop is missing from the assembly, CreateInstance returns null and
            // so does this method.
            PelneLor.IDAL.IYXshop_QueHuoShop result = (PelneLor.IDAL.IYXshop_QueHuoShop)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建送货方式数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IYXShop_Deliver CreateDeliver()
        {
            // The class name carries the PelneLor_ prefix while the interface is IYXShop_Deliver,
            // so for "ShopDal" the lookup is "ShopDal.PelneLor_Deliver". The same prefix split
            // recurs in every IYXShop_ method below.
            string ClassNamespace = path + ".PelneLor_Deliver";
            // The type is resolved at run time, so pointing WebDAL at another assembly with the
            // same class names changes which implementation every caller gets, without rebuilding
            // this project.
            PelneLor.IDAL.IYXShop_Deliver result = (PelneLor.IDAL.IYXShop_Deliver)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建GarrenixHy数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IGarrenixHy CreateGarrenixHy()
        {
            // GarrenixHy, GarrenixEstablish, GarrenixRelease and Garrenix are four separate
            // classes. Each factory method names exactly one of them, and none shares an instance
            // with another.
            string ClassNamespace = path + ".GarrenixHy";
            PelneLor.IDAL.IGarrenixHy result = (PelneLor.IDAL.IGarrenixHy)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建GarrenixEstablish数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IGarrenixEstablish CreateGarrenixEstablish()
        {
            // Returns a new IGarrenixEstablish on each call, or null when the loaded assembly has
            // no GarrenixEstablish type.
            string ClassNamespace = path + ".GarrenixEstablish";
            PelneLor.IDAL.IGarrenixEstablish result = (PelneLor.IDAL.IGarrenixEstablish)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }


        /// <summary>
        /// 创建Provinces数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IProvinces CreateProvinces()
        {
            // As in many methods here, the class name and the interface differ only by the leading
            // I. Renaming the DAL class therefore means changing this string too.
            string ClassNamespace = path + ".Provinces";
            PelneLor.IDAL.IProvinces result = (PelneLor.IDAL.IProvinces)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }


        /// <summary>
        /// 创建申请人列表数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IYXShop_ProposerList CreateProposerList()
        {
            // For "ShopDal" the lookup is "ShopDal.PelneLor_ProposerList", which must implement
            // IYXShop_ProposerList for the cast below to succeed.
            string ClassNamespace = path + ".PelneLor_ProposerList";
            PelneLor.IDAL.IYXShop_ProposerList result = (PelneLor.IDAL.IYXShop_ProposerList)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }


        /// <summary>
        /// 创建VelvilixChannel数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IVelvilixChannel CreateVelvilixChannel()
        {
            // VelvilixChannel and VelvilixChannelClass are distinct classes. The longer name is
            // created only by CreateVelvilixChannelClass, and the two never share an object.
            string ClassNamespace = path + ".VelvilixChannel";
            PelneLor.IDAL.IVelvilixChannel result = (PelneLor.IDAL.IVelvilixChannel)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建UserInAndExpe数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IUserInAndExp CreateUserInAndExp()
        {
            // The class looked up is UserInAndExp, which is the interface name IUserInAndExp
            // without its I. The spelling in the summary is not what is matched.
            string ClassNamespace = path + ".UserInAndExp";
            PelneLor.IDAL.IUserInAndExp result = (PelneLor.IDAL.IUserInAndExp)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }


        /// <summary>
        /// 创建PrepayMoney数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IPrepayMoney CreatePrepayMoney()
        {
            // PrepayMoney and PaymentMoney are separate classes built by separate methods, so an
            // object from one can't stand in for the other.
            string ClassNamespace = path + ".PrepayMoney";
            PelneLor.IDAL.IPrepayMoney result = (PelneLor.IDAL.IPrepayMoney)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建QuestionList数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IQuestionList QuestionList()
        {
            // This method has no Create prefix, so callers reach it as DataAccess.QuestionList().
            // Renaming it would break every one of those call sites.
            string ClassNamespace = path + ".QuestionList";
            PelneLor.IDAL.IQuestionList result = (PelneLor.IDAL.IQuestionList)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }


        /// <summary>
        /// 创建Pro_Categories数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IProCategories CreateProCategories()
        {
            // The class name has an underscore, Pro_Categories, that the interface IProCategories
            // lacks, so the lookup is "ShopDal.Pro_Categories" for "ShopDal". The same split holds
            // for the other Pro_ classes below.
            string ClassNamespace = path + ".Pro_Categories";
            PelneLor.IDAL.IProCategories result = (PelneLor.IDAL.IProCategories)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }



        /// <summary>
        /// 创建Pro_Auction数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IProAuction CreateProAuction()
        {
            // For "ShopDal" this resolves "ShopDal.Pro_Auction". Auction price objects come from
            // CreateInfo, not from this method.
            string ClassNamespace = path + ".Pro_Auction";
            PelneLor.IDAL.IProAuction result = (PelneLor.IDAL.IProAuction)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }


        /// <summary>
        /// 创建InvoiceManage数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IInvoiceManage CreateInvoiceManage()
        {
            // InvoiceManage and InvoiceItem are separate DAL classes. Each comes from its own
            // method, and each call returns a new object.
            string ClassNamespace = path + ".InvoiceManage";
            PelneLor.IDAL.IInvoiceManage result = (PelneLor.IDAL.IInvoiceManage)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 按类名创建对象实例，失败时返回null。
        /// </summary>
        private static object CreateObjectNoCache(string path, string CacheKey)
        {
            // Load and creation sit inside the try. A missing assembly, a bad image and a throwing
            // constructor therefore all come back as null, the same result CreateInstance gives
            // for an unknown type name, and callers can't tell these cases apart. The path
            // parameter hides the static field, so the value used is whatever the caller passes.
            try
            {
                // Each call loads the assembly, or gets the already-loaded one, and creates a new
                // object; nothing is kept between calls.
                object objType = Assembly.Load(path).CreateInstance(CacheKey);
                return objType;
            }
            catch
            {
                // The bare catch swallows every exception type, so no error detail leaves this
                // method.
                return null;
            }
        }

        /// <summary>
        /// 创建Customercsz数据层接口。
        /// </summary>
        public static PelneLor.IDAL.ICustomercsz CreateCustomercsz()
        {
            // The lookup is case-sensitive, so the DAL class must be spelled exactly Customercsz;
            // "CustomerCsz" would not match, and null would be returned.
            string ClassNamespace = path + ".Customercsz";
            PelneLor.IDAL.ICustomercsz result = (PelneLor.IDAL.ICustomercsz)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }



        /// <summary>
        /// 创建GetDataTable数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IGetDataTable CreateGetDataTable()
        {
            // For "ShopDal" this builds "ShopDal.GetDataTable". A wrong name yields null, not an
            // exception.
            string ClassNamespace = path + ".GetDataTable";
            PelneLor.IDAL.IGetDataTable result = (PelneLor.IDAL.IGetDataTable)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }


        /// <summary>
        /// 创建YXShop_OutOfStock数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IYXShop_OutOfStock CreatePelneLor_OutOfStock()
        {
            // The class name uses the PelneLor_ prefix, while the method name and the
            // IYXShop_OutOfStock interface carry other prefixes.
            string ClassNamespace = path + ".PelneLor_OutOfStock";
            PelneLor.IDAL.IYXShop_OutOfStock result = (PelneLor.IDAL.IYXShop_OutOfStock)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建QuestionnaireIp数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IQuestionnaireIp CreateQuestionnaireIp()
        {
            // QuestionnaireIp and Questionnaire are separate classes, each created only by its own
            // method.
            string ClassNamespace = path + ".QuestionnaireIp";
            PelneLor.IDAL.IQuestionnaireIp result = (PelneLor.IDAL.IQuestionnaireIp)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }


        /// <summary>
        /// 创建Questionnaire数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IQuestionnaire CreateQuestionnaire()
        {
            // Returns a new IQuestionnaire on each call; the object is not shared with
            // CreateQuestionnaireIp or with any earlier call.
            string ClassNamespace = path + ".Questionnaire";
            PelneLor.IDAL.IQuestionnaire result = (PelneLor.IDAL.IQuestionnaire)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }


        /// <summary>
        /// 创建Friend数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IFriend CreateFriend()
        {
            // For "ShopDal" the type is "ShopDal.Friend". If the assembly can't be loaded, the
            // exception goes straight to the caller.
            string ClassNamespace = path + ".Friend";
            PelneLor.IDAL.IFriend result = (PelneLor.IDAL.IFriend)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建商品属性数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IYXShop_ProProperty CreateProProperty()
        {
            // Unlike every other factory method here, creation goes through CreateObjectNoCache. A
            // missing DAL assembly or a failing constructor therefore makes this method return
            // null instead of throwing.
            string ClassNamespace = path + ".PelneLor_ProProperty";
            object objType = CreateObjectNoCache(path, ClassNamespace);
            // The cast sits outside the helper's try block. Null passes through as null, but an
            // object that doesn't implement IYXShop_ProProperty still throws InvalidCastException
            // to the caller.
            return (PelneLor.IDAL.IYXShop_ProProperty)objType;
        }

        /// <summary>
        /// 创建Item数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IItem CreateItem()
        {
            // Item and LineItem are separate classes; this method creates only Item.
            string ClassNamespace = path + ".Item";
            PelneLor.IDAL.IItem result = (PelneLor.IDAL.IItem)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建Admin数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IAdministrators CreateAdmin()
        {
            // CreateAdmin builds the Administrators class behind IAdministrators. Method name and
            // class name differ, so search for the class string when tracing which DAL type is
            // used.
            string ClassNamespace = path + ".Administrators";
            PelneLor.IDAL.IAdministrators result = (PelneLor.IDAL.IAdministrators)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建店铺管理数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IYXShop_Shop CreateShop()
        {
            // Shop, shop type, themes, templates and CSS are each separate PelneLor_ classes
            // created by their own methods. This one resolves "ShopDal.PelneLor_Shop" for
            // "ShopDal".
            string ClassNamespace = path + ".PelneLor_Shop";
            PelneLor.IDAL.IYXShop_Shop result = (PelneLor.IDAL.IYXShop_Shop)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建Product数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IProduct CreateProduct()
        {
            // A new IProduct is built on each call. The class must have a public parameterless
            // constructor, since CreateInstance uses no arguments.
            string ClassNamespace = path + ".Product";
            PelneLor.IDAL.IProduct result = (PelneLor.IDAL.IProduct)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建Orders数据层接口。 
        /// </summary>
        public static PelneLor.IDAL.IOrders CraetOrders()
        {
            // Callers reach this factory through the name CraetOrders, while the class looked up
            // is Orders.
            string ClassNamespace = path + ".Orders";
            PelneLor.IDAL.IOrders result = (PelneLor.IDAL.IOrders)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建Garrenix数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IGarrenix CreateGarrenix()
        {
            // For "ShopDal" the type is "ShopDal.Garrenix", which is not the same as any of the
            // longer Garrenix class names created elsewhere.
            string ClassNamespace = path + ".Garrenix";
            PelneLor.IDAL.IGarrenix result = (PelneLor.IDAL.IGarrenix)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;

        }

        /// <summary>
        /// 创建Shortnews数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IShortnews CreateShortnews()
        {
            // Returns null when the assembly has no Shortnews class. A class that doesn't
            // implement IShortnews throws on the cast instead.
            string ClassNamespace = path + ".Shortnews";
            PelneLor.IDAL.IShortnews result = (PelneLor.IDAL.IShortnews)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建YXShop_ShopThemes数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IYXShop_ShopThemes CreateShopThemes()
        {
            // The class is PelneLor_ShopThemes, implementing IYXShop_ShopThemes. Theme and
            // template objects come from different methods.
            string ClassNamespace = path + ".PelneLor_ShopThemes";
            PelneLor.IDAL.IYXShop_ShopThemes result = (PelneLor.IDAL.IYXShop_ShopThemes)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建Promotion数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IPromotion CreatePromotion()
        {
            // For "ShopDal" this builds "ShopDal.Promotion" as a fresh object on every call.
            string ClassNamespace = path + ".Promotion";
            PelneLor.IDAL.IPromotion result = (PelneLor.IDAL.IPromotion)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }
        /// <summary>
        /// 创建DynamicTag数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IDynamicTag CreateDynamicTag()
        {
            // DynamicTag is a different class from PelneLor_Tag, which CreatePelneLor_Tag creates.
            string ClassNamespace = path + ".DynamicTag";
            PelneLor.IDAL.IDynamicTag result = (PelneLor.IDAL.IDynamicTag)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建YXShop_CommentBook数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IYXShop_CommentBook CreatePelneLor_CommentBook()
        {
            // PelneLor_CommentBook is distinct from PelneLor_Comment, which CreatePelneLor_Comment
            // creates for product comments.
            string ClassNamespace = path + ".PelneLor_CommentBook";
            PelneLor.IDAL.IYXShop_CommentBook result = (PelneLor.IDAL.IYXShop_CommentBook)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建YXShop_Linkman数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IYXShop_Linkman CreateLinkman()
        {
            // For "ShopDal" the lookup is "ShopDal.PelneLor_Linkman", cast to IYXShop_Linkman.
            string ClassNamespace = path + ".PelneLor_Linkman";
            PelneLor.IDAL.IYXShop_Linkman result = (PelneLor.IDAL.IYXShop_Linkman)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;

        }

        /// <summary>
        /// 创建RemittanceInfo数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IRemittanceInfo CreateRemittanceInfo()
        {
            // A constructor failure in RemittanceInfo reaches the caller as
            // TargetInvocationException, because there is no try here.
            string ClassNamespace = path + ".RemittanceInfo";
            PelneLor.IDAL.IRemittanceInfo result = (PelneLor.IDAL.IRemittanceInfo)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;

        }

        /// <summary>
        ///创建OrderStatus数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IOrderStatus CreateOrderStatus()
        {
            // For "ShopDal" the type is "ShopDal.OrderStatus", built anew on each call.
            string ClassNamespace = path + ".OrderStatus";
            PelneLor.IDAL.IOrderStatus result = (PelneLor.IDAL.IOrderStatus)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;

        }

        /// <summary>
        /// 创建MemberRand数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IMemberRand CreateMemberRand()
        {
            // This looks up the same MemberRand class as CreateMemberRank, so either method serves
            // IMemberRand callers; each returns its own new object.
            string ClassNamespace = path + ".MemberRand";
            PelneLor.IDAL.IMemberRand result = (PelneLor.IDAL.IMemberRand)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;

        }

        /// <summary>
        /// 创建YXShop_Tag数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IYXShop_Tag CreatePelneLor_Tag()
        {
            // For "ShopDal" this resolves "ShopDal.PelneLor_Tag", a class distinct from
            // DynamicTag.
            string ClassNamespace = path + ".PelneLor_Tag";
            PelneLor.IDAL.IYXShop_Tag result = (PelneLor.IDAL.IYXShop_Tag)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;

        }

        /// <summary>
        /// 创建YXShop_ShopTemplates数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IYXShop_ShopTemplates CreateShopTemplates()
        {
            // The lookup is "ShopDal.PelneLor_ShopTemplates" for "ShopDal". If the type is absent,
            // null is returned.
            string ClassNamespace = path + ".PelneLor_ShopTemplates";
            PelneLor.IDAL.IYXShop_ShopTemplates result = (PelneLor.IDAL.IYXShop_ShopTemplates)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;

        }
        /// <summary>
        /// 创建Pro_GiftAdd数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IProGiftAdd CreateProGiftAdd()
        {
            // The class name is Pro_Gift, without the Add suffix that the interface IProGiftAdd
            // and the method carry. For "ShopDal" the lookup is "ShopDal.Pro_Gift".
            string ClassNamespace = path + ".Pro_Gift";
            PelneLor.IDAL.IProGiftAdd result = (PelneLor.IDAL.IProGiftAdd)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建Pro_BrandAdd数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IProBrand CreateProBrand()
        {
            // The interface is IProBrand while the class is Pro_Brand, so the underscore must stay
            // in this string.
            string ClassNamespace = path + ".Pro_Brand";
            PelneLor.IDAL.IProBrand result = (PelneLor.IDAL.IProBrand)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建PaymentMoney数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IPaymentMoney CreatePaymentMoney()
        {
            // Returns a new IPaymentMoney on each call. PrepayMoney objects come from
            // CreatePrepayMoney instead.
            string ClassNamespace = path + ".PaymentMoney";
            PelneLor.IDAL.IPaymentMoney result = (PelneLor.IDAL.IPaymentMoney)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;

        }

        /// <summary>
        /// 创建Favorite数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IFavorite CreateFavorite()
        {
            // For "ShopDal" the type is "ShopDal.Favorite". A missing type yields null.
            string ClassNamespace = path + ".Favorite";
            PelneLor.IDAL.IFavorite result = (PelneLor.IDAL.IFavorite)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建YXShop_IPReg数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IYXShop_IPReg CreatePelneLor_IPReg()
        {
            // The name matched is PelneLor_IPReg, with "IPReg" in that exact case.
            string ClassNamespace = path + ".PelneLor_IPReg";
            PelneLor.IDAL.IYXShop_IPReg result = (PelneLor.IDAL.IYXShop_IPReg)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建店铺类型数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IYXShop_ShopType CreateShopType()
        {
            // Shop type objects come from the PelneLor_ShopType class and are separate from the
            // PelneLor_Shop objects created by CreateShop.
            string ClassNamespace = path + ".PelneLor_ShopType";
            PelneLor.IDAL.IYXShop_ShopType result = (PelneLor.IDAL.IYXShop_ShopType)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建Express数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IExpress CreateExpress()
        {
            // For "ShopDal" the type is "ShopDal.Express", and a new object is created on every
            // call.
            string ClassNamespace = path + ".Express";
            PelneLor.IDAL.IExpress result = (PelneLor.IDAL.IExpress)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建VelvilixArticle数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IVelvilixArticle CreateVelvilixArticle()
        {
            // VelvilixArticle is created only here, and the object is not shared with the channel
            // factory methods.
            string ClassNamespace = path + ".VelvilixArticle";
            PelneLor.IDAL.IVelvilixArticle result = (PelneLor.IDAL.IVelvilixArticle)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建会员基本信息数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IUserCommon CreateMember()
        {
            // CreateMember builds UserCommon behind IUserCommon. CreateComMembers further down
            // builds a different class, ComMembers, even though both summaries name member basic
            // information, so pick the method by the interface the caller needs.
            string ClassNamespace = path + ".UserCommon";
            PelneLor.IDAL.IUserCommon result = (PelneLor.IDAL.IUserCommon)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建OrderInvoices数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IOrderInvoice CreateOrderInvoice()
        {
            // For "ShopDal" the lookup is "ShopDal.OrderInvoice"; it returns null if that class is
            // absent.
            string ClassNamespace = path + ".OrderInvoice";
            PelneLor.IDAL.IOrderInvoice result = (PelneLor.IDAL.IOrderInvoice)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;

        }

        /// <summary>
        /// 创建OrderCard数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IOrderCard CreateOrderCard()
        {
            // Returns a new IOrderCard on each call; nothing is cached.
            string ClassNamespace = path + ".OrderCard";
            PelneLor.IDAL.IOrderCard result = (PelneLor.IDAL.IOrderCard)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建LineItem数据层接口。
        /// </summary>
        public static PelneLor.IDAL.ILineItem CreateLineItem()
        {
            // LineItem is distinct from Item and from InvoiceItem, and each has its own factory
            // method.
            string ClassNamespace = path + ".LineItem";
            PelneLor.IDAL.ILineItem result = (PelneLor.IDAL.ILineItem)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;

        }

        /// <summary>
        /// 创建AuctionPrice数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IAuctionPrice CreateInfo()
        {
            // CreateInfo builds the AuctionPrice class behind IAuctionPrice. Nothing in the method
            // name points to the class, so trace it by this string.
            string ClassNamespace = path + ".AuctionPrice";
            PelneLor.IDAL.IAuctionPrice result = (PelneLor.IDAL.IAuctionPrice)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建ImportProFromExcel数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IImportProFromExcel CreateImportProFromExcel()
        {
            // For "ShopDal" this builds "ShopDal.ImportProFromExcel" as a new object on each call.
            string ClassNamespace = path + ".ImportProFromExcel";
            PelneLor.IDAL.IImportProFromExcel result = (PelneLor.IDAL.IImportProFromExcel)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }


        /// <summary>
        /// 创建MemberInfo数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IMemberInfo CreateMemberInfo()
        {
            // MemberInfo and MemberInfos differ only by the final s but are separate classes with
            // separate interfaces.
            string ClassNamespace = path + ".MemberInfo";
            PelneLor.IDAL.IMemberInfo result = (PelneLor.IDAL.IMemberInfo)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建商品评论数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IYXShop_Comment CreatePelneLor_Comment()
        {
            // For "ShopDal" the lookup is "ShopDal.PelneLor_Comment", cast to IYXShop_Comment.
            string ClassNamespace = path + ".PelneLor_Comment";
            PelneLor.IDAL.IYXShop_Comment result = (PelneLor.IDAL.IYXShop_Comment)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }


        /// <summary>
        /// 创建会员留言数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IUserInfoNote CreateUserInfoNote()
        {
            // Returns null when the assembly has no UserInfoNote type; a type that doesn't
            // implement IUserInfoNote throws on the cast.
            string ClassNamespace = path + ".UserInfoNote";
            PelneLor.IDAL.IUserInfoNote result = (PelneLor.IDAL.IUserInfoNote)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建在线支付数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IPayOnLine CreatePayOnLine()
        {
            // The match is case-sensitive, so the class must be spelled PayOnLine with a capital
            // L.
            string ClassNamespace = path + ".PayOnLine";
            PelneLor.IDAL.IPayOnLine result = (PelneLor.IDAL.IPayOnLine)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建OrderLeave数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IOrderLeave CreateOrderLeave()
        {
            // For "ShopDal" the type is "ShopDal.OrderLeave", created fresh on each call.
            string ClassNamespace = path + ".OrderLeave";
            PelneLor.IDAL.IOrderLeave result = (PelneLor.IDAL.IOrderLeave)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }


        /// <summary>
        /// 创建InvoiceItem数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IInvoiceItem CreateInvoiceItem()
        {
            // InvoiceItem is separate from InvoiceManage and LineItem.
            string ClassNamespace = path + ".InvoiceItem";
            PelneLor.IDAL.IInvoiceItem result = (PelneLor.IDAL.IInvoiceItem)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }


        /// <summary>
        /// 创建Integral数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IIntegral CreateIntegral()
        {
            // For "ShopDal" this resolves "ShopDal.Integral". Load failures propagate to the
            // caller.
            string ClassNamespace = path + ".Integral";
            PelneLor.IDAL.IIntegral result = (PelneLor.IDAL.IIntegral)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建ShoppingCart数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IShoppingCart CreateCartItem()
        {
            // CreateCartItem builds the ShoppingCart class. Each call returns a new cart object,
            // so cart state is shared only as far as callers pass this reference around.
            string ClassNamespace = path + ".ShoppingCart";
            PelneLor.IDAL.IShoppingCart result = (PelneLor.IDAL.IShoppingCart)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建GarrenixRelease数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IGarrenixRelease CreateGarrenixRelease()
        {
            // GarrenixRelease is one of the four separate Garrenix classes and is created only
            // here.
            string ClassNamespace = path + ".GarrenixRelease";
            PelneLor.IDAL.IGarrenixRelease result = (PelneLor.IDAL.IGarrenixRelease)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建YXShop_ShopCss数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IYXShop_ShopCss CreateShopCss()
        {
            // For "ShopDal" the lookup is "ShopDal.PelneLor_ShopCss", cast to IYXShop_ShopCss.
            string ClassNamespace = path + ".PelneLor_ShopCss";
            PelneLor.IDAL.IYXShop_ShopCss result = (PelneLor.IDAL.IYXShop_ShopCss)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }
        /// <summary>
        /// 创建SelectQueryString数据层接口。
        /// </summary>
        public static PelneLor.IDAL.ISelectQueryString CreateSelectQueryString()
        {
            // Returns a new ISelectQueryString on each call, or null if that class is missing.
            string ClassNamespace = path + ".SelectQueryString";
            PelneLor.IDAL.ISelectQueryString result = (PelneLor.IDAL.ISelectQueryString)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        ///创建HailFellowGroup数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IHailFellowGroup CreateHailFellowGroup()
        {
            // HailFellowGroup and HailFellowLink are separate classes with separate factory
            // methods.
            string ClassNamespace = path + ".HailFellowGroup";
            PelneLor.IDAL.IHailFellowGroup result = (PelneLor.IDAL.IHailFellowGroup)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建Refundment数据接口。
        /// </summary>
        public static PelneLor.IDAL.IRefundment CreateRefundment()
        {
            // For "ShopDal" the type is "ShopDal.Refundment".
            string ClassNamespace = path + ".Refundment";
            PelneLor.IDAL.IRefundment result = (PelneLor.IDAL.IRefundment)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建订单转移操作数据接口。
        /// </summary>
        public static PelneLor.IDAL.IOrderTransfer CreateOrderTransfer()
        {
            // A new IOrderTransfer is built on each call from the OrderTransfer class.
            string ClassNamespace = path + ".OrderTransfer";
            PelneLor.IDAL.IOrderTransfer result = (PelneLor.IDAL.IOrderTransfer)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建Consignment数据接口。
        /// </summary>
        public static PelneLor.IDAL.IConsignment CreateConsignment()
        {
            // For "ShopDal" this resolves "ShopDal.Consignment"; it returns null if the type is
            // absent.
            string ClassNamespace = path + ".Consignment";
            PelneLor.IDAL.IConsignment result = (PelneLor.IDAL.IConsignment)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }


        /// <summary>
        /// 创建AccountNote数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IAccountNote CreateAccountNote()
        {
            // AccountNote is created fresh on each call, and exceptions from loading reach the
            // caller.
            string ClassNamespace = path + ".AccountNote";
            PelneLor.IDAL.IAccountNote result = (PelneLor.IDAL.IAccountNote)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }


        /// <summary>
        /// 创建ShopCategory数据提供接口。
        /// </summary>
        public static PelneLor.IDAL.IShopCategory CreateShopCategory()
        {
            // ShopCategory is a different class from Pro_Categories, which CreateProCategories
            // creates.
            string ClassNamespace = path + ".ShopCategory";
            PelneLor.IDAL.IShopCategory result = (PelneLor.IDAL.IShopCategory)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建登录日志数据层接口。
        /// </summary>
        public static PelneLor.IDAL.ILoginLog CreateLoginLog()
        {
            // For "ShopDal" the type is "ShopDal.LoginLog".
            string ClassNamespace = path + ".LoginLog";
            PelneLor.IDAL.ILoginLog result = (PelneLor.IDAL.ILoginLog)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建SystemManage数据层接口。
        /// </summary>
        public static PelneLor.IDAL.ISystemManage CreateSystemManages()
        {
            // The method name ends in Manages but the class matched is SystemManage, in the
            // singular.
            string ClassNamespace = path + ".SystemManage";
            PelneLor.IDAL.ISystemManage result = (PelneLor.IDAL.ISystemManage)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建Role数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IRole CreateRole()
        {
            // Role and Roles_Permissions are separate classes; this method creates only Role.
            string ClassNamespace = path + ".Role";
            PelneLor.IDAL.IRole result = (PelneLor.IDAL.IRole)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建Roles_Permissions数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IRoles_Permissions CreateRoles_Permissions()
        {
            // Here the underscore appears in both the interface IRoles_Permissions and the class
            // name, unlike the Pro_ classes whose interfaces drop it.
            string ClassNamespace = path + ".Roles_Permissions";
            PelneLor.IDAL.IRoles_Permissions result = (PelneLor.IDAL.IRoles_Permissions)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建会员基本信息数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IComMembers CreateComMembers()
        {
            // ComMembers is a separate class from UserCommon, which CreateMember creates.
            string ClassNamespace = path + ".ComMembers";
            PelneLor.IDAL.IComMembers result = (PelneLor.IDAL.IComMembers)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建商品相册数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IYXShop_ProGallery CreatePelneLor_ProGallery()
        {
            // For "ShopDal" the lookup is "ShopDal.PelneLor_ProGallery", cast to
            // IYXShop_ProGallery.
            string ClassNamespace = path + ".PelneLor_ProGallery";
            PelneLor.IDAL.IYXShop_ProGallery result = (PelneLor.IDAL.IYXShop_ProGallery)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建YXShop_Health数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IYXShop_Health CreatePelneLor_Health()
        {
            // The class is PelneLor_Health. It returns null when the assembly doesn't contain it.
            string ClassNamespace = path + ".PelneLor_Health";
            PelneLor.IDAL.IYXShop_Health result = (PelneLor.IDAL.IYXShop_Health)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建网站信息数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IWebsiteInfo CreateWebsiteInfo()
        {
            // WebsiteInfo and Websitepz are separate classes with their own methods.
            string ClassNamespace = path + ".WebsiteInfo";
            PelneLor.IDAL.IWebsiteInfo result = (PelneLor.IDAL.IWebsiteInfo)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建平台管理信息数据层接口。
        /// </summary>
        public static PelneLor.IDAL.ITerraceManage CreateTerraceManage()
        {
            // For "ShopDal" the type is "ShopDal.TerraceManage", built anew on each call.
            string ClassNamespace = path + ".TerraceManage";
            PelneLor.IDAL.ITerraceManage result = (PelneLor.IDAL.ITerraceManage)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建Pro_intePurchase数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IProintePurchase CreateProintePurchase()
        {
            // The lookup is case-sensitive, so the lowercase i in Pro_intePurchase must match the
            // DAL class exactly; "Pro_IntePurchase" would yield null.
            string ClassNamespace = path + ".Pro_intePurchase";
            PelneLor.IDAL.IProintePurchase result = (PelneLor.IDAL.IProintePurchase)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建Backtradingpro数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IBacktradingpro CreateBacktradingpro()
        {
            // For "ShopDal" this resolves "ShopDal.Backtradingpro", with exactly that casing.
            string ClassNamespace = path + ".Backtradingpro";
            PelneLor.IDAL.IBacktradingpro result = (PelneLor.IDAL.IBacktradingpro)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }


        /// <summary>
        /// 创建ShortcutNav数据提供接口。
        /// </summary>
        public static PelneLor.IDAL.IShortcutNav CreateShortcutNav()
        {
            // Returns a new IShortcutNav on each call, or null if ShortcutNav is absent.
            string ClassNamespace = path + ".ShortcutNav";
            PelneLor.IDAL.IShortcutNav result = (PelneLor.IDAL.IShortcutNav)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建Websitepz数据提供接口。
        /// </summary>
        public static PelneLor.IDAL.IWebsitepz CreateWebsitepz()
        {
            // For "ShopDal" the type is "ShopDal.Websitepz".
            string ClassNamespace = path + ".Websitepz";
            PelneLor.IDAL.IWebsitepz result = (PelneLor.IDAL.IWebsitepz)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }


        /// <summary>
        /// 创建Pro_Unit数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IProUnitAdd CreateProUnitAdd()
        {
            // The class name is Pro_Unit, without the Add suffix that the interface IProUnitAdd
            // and the method carry.
            string ClassNamespace = path + ".Pro_Unit";
            PelneLor.IDAL.IProUnitAdd result = (PelneLor.IDAL.IProUnitAdd)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建MailEstablish数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IMailEstablish CreateMailEstablish()
        {
            // MailEstablish is created fresh on each call, and exceptions from loading reach the
            // caller.
            string ClassNamespace = path + ".MailEstablish";
            PelneLor.IDAL.IMailEstablish result = (PelneLor.IDAL.IMailEstablish)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }


        /// <summary>
        /// 创建MemberInfos数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IMemberInfos CreateMemberInfos()
        {
            // MemberInfos differs from MemberInfo by one letter; the cast here needs IMemberInfos.
            string ClassNamespace = path + ".MemberInfos";
            PelneLor.IDAL.IMemberInfos result = (PelneLor.IDAL.IMemberInfos)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }


        /// <summary>
        /// 创建留言数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IYXShop_LeaveWord CreateLeaveWord()
        {
            // For "ShopDal" the lookup is "ShopDal.PelneLor_LeaveWord", cast to IYXShop_LeaveWord.
            string ClassNamespace = path + ".PelneLor_LeaveWord";
            PelneLor.IDAL.IYXShop_LeaveWord result = (PelneLor.IDAL.IYXShop_LeaveWord)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建HailFellowLinks数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IHailFellowLink CreateHailFellowLink()
        {
            // The class name is singular, HailFellowLink, even though the summary uses a plural.
            string ClassNamespace = path + ".HailFellowLink";
            PelneLor.IDAL.IHailFellowLink result = (PelneLor.IDAL.IHailFellowLink)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建Communal数据层接口。
        /// </summary>
        public static PelneLor.IDAL.ICommunal CreateCommunal()
        {
            // For "ShopDal" the type is "ShopDal.Communal", and a new object is created on each
            // call.
            string ClassNamespace = path + ".Communal";
            PelneLor.IDAL.ICommunal result = (PelneLor.IDAL.ICommunal)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建YXShop_GroupBuy数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IYXShop_GroupBuy1 CreateGroupBuy()
        {
            // Both the class PelneLor_GroupBuy1 and the interface IYXShop_GroupBuy1 end in 1. The
            // method name and summary leave it out, yet the digit is part of the name matched.
            string ClassNamespace = path + ".PelneLor_GroupBuy1";
            PelneLor.IDAL.IYXShop_GroupBuy1 result = (PelneLor.IDAL.IYXShop_GroupBuy1)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }


        /// <summary>
        /// 创建VelvilixChannelClass数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IVelvilixChannelClass CreateVelvilixChannelClass()
        {
            // VelvilixChannelClass is created only here and is separate from VelvilixChannel.
            string ClassNamespace = path + ".VelvilixChannelClass";
            PelneLor.IDAL.IVelvilixChannelClass result = (PelneLor.IDAL.IVelvilixChannelClass)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }

        /// <summary>
        /// 创建AdvertiseManage数据层接口。
        /// </summary>
        public static PelneLor.IDAL.IAdvertiseManage CreateAdvertiseManage()
        {
            // For "ShopDal" this resolves "ShopDal.AdvertiseManage". Like the others, it returns
            // null when the class is absent and throws when the assembly can't be loaded.
            string ClassNamespace = path + ".AdvertiseManage";
            PelneLor.IDAL.IAdvertiseManage result = (PelneLor.IDAL.IAdvertiseManage)Assembly.Load(path).CreateInstance(ClassNamespace);
            return result;
        }



    }
}
