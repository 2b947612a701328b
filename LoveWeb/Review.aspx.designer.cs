namespace LoveWeb
{
    public partial class Review
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton3;
        protected global::System.Web.UI.WebControls.TextBox btnInviTitle;
        protected global::FredCK.FCKeditorV2.FCKeditor FCK_invi;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Button Button2;
    }
}
