namespace LoveWeb.Vote
{
    public partial class VoteResult
    {
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;
        protected global::System.Web.UI.WebControls.GridView GridView1;
    }
}
