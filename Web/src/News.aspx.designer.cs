namespace Web
{
	public partial class News
	{
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;

		protected global::System.Web.UI.WebControls.TextBox article;

		protected global::System.Web.UI.WebControls.Button search;
	}
}
