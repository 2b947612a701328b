namespace LoveWeb
{
    public partial class SoulAdd
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox btnArtiTitle;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;
        protected global::FredCK.FCKeditorV2.FCKeditor FCK_arti;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;
    }
}
