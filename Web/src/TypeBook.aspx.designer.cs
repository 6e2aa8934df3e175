namespace Web
{
    public partial class TypeBook
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
