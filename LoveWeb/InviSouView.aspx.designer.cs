namespace LoveWeb
{
    public partial class InviSouView
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.DataList DataList1;
        protected global::Wuqi.Webdiyer.AspNetPager AspNetPager1;
    }
}
