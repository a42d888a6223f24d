namespace PelneLor.TemplateAction
{
    /// <summary>
    /// 标签属性值
    /// </summary>
    public struct LabelParameter 
    {
        /// <summary>
        /// 标签属性名称
        /// </summary>
        public string LPName;
        /// <summary>
        /// 标签值
        /// </summary>
        public string LPValue;
    }
}
