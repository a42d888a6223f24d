/*
 * Holds one address record for a member: a recipient name, the member id, a region split into
 * province, city and borough, the street line, a postal code and four contact fields. It is either
 * built empty and filled through the setters, or filled at once by the eleven-argument
 * constructor. The properties only store and return their fields, so nulls, empty strings and
 * unchecked text pass through unchanged.
 */
using System;

namespace PelneLor.Model
{
    /// <summary>
    /// The attribute makes every private field below part of the serialized form, so any field
    /// added here is serialized too unless it is marked otherwise.
    /// </summary>
    [Serializable]
    public class AddressInfo
    {
        public AddressInfo() { }
        /// <summary>
        /// Arguments are taken in this order and ten of them are strings, so swapping two, such as
        /// tel and phone, still compiles and stores each value in the other's field. Name goes
        /// through its setter and the rest go straight to the fields, which comes to the same thing
        /// because the setters do nothing else.
        /// </summary>
        public AddressInfo(string name, int memberId, string province, string city, string borough, string address, string zip, string tel, string phone, string email, string fax)
        {
            this.Name = name;
            this.memberId = memberId;
            this.province = province;
            this.city = city;
            this.borough = borough;
            this.address = address;
            this.zip = zip;
            this.tel = tel;
            this.phone = phone;
            this.email = email;
            this.fax = fax;
        }
        private string name;
        private int memberId;
        private string province;
        private string city;
        private string borough;
        private string address;
        private string zip;
        private string tel;
        private string phone;
        private string email;
        private string fax;

        /// <summary>
        /// 收件人姓名
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// 会员Id
        /// </summary>
        public int MemberId
        {
            get { return memberId; }
            set { memberId = value; }
        }
        /// <summary>
        /// 省份
        /// </summary>
        public string Province
        {
            get { return province; }
            set { province = value; }
        }
        /// <summary>
        /// 城市
        /// </summary>
        public string City
        {
            get { return city; }
            set { city = value; }
        }
        /// <summary>
        /// 区域
        /// </summary>
        public string Borough
        {
            get { return borough; }
            set { borough = value; }
        }
        /// <summary>
        /// 详细地址
        /// </summary>
        public string Address
        {
            get { return address; }
            set { address = value; }
        }
        /// <summary>
        /// 邮政编码
        /// </summary>
        public string Zip
        {
            get { return zip; }
            set { zip = value; }
        }
        /// <summary>
        /// Tel
        /// </summary>
        public string Tel
        {
            get { return tel; }
            set { tel = value; }
        }
        /// <summary>
        /// 手机1
        /// </summary>
        public string Phone
        {
            get { return phone; }
            set { phone = value; }
        }
        /// <summary>
        /// Email
        /// </summary>
        public string Email
        {
            get { return email; }
            set { email = value; }
        }
        /// <summary>
        /// 传真
        /// </summary>
        public string Fax
        {
            get { return fax; }
            set { fax = value; }
        }
    }
}
