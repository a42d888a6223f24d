namespace PelneLor.Web.Admin.Control
{
    /// <summary>
    /// 页码改变时使用的委托
    /// </summary>
    public delegate void PageChangeHandler(object send, int nPageIndex);
}
