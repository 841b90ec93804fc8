// Stand-in for the ERP's sign-in, which is not part of this project: SignIn.axd?userid=..&EntryProfileType=..&ReturnUrl=..
// keeps the user and the entry profile type in the session and goes back to the page; without a user it asks for one.
using System.Web;
using System.Web.SessionState;

public class SignInHandler : IHttpHandler, IRequiresSessionState
{
    public bool IsReusable { get { return true; } }

    public void ProcessRequest(HttpContext context)
    {
        string returnUrl = context.Request["ReturnUrl"] ?? "~/";
        if (string.IsNullOrEmpty(context.Request["userid"]))
        {
            context.Session.Clear();
            context.Response.Write("<form>User <input name=userid> Profile (M, C, F or P) <input name=EntryProfileType><input type=hidden name=ReturnUrl value=\"" + HttpUtility.HtmlAttributeEncode(returnUrl) + "\"><input type=submit value=\"Sign in\"></form>");
            return;
        }
        context.Session["userid"] = context.Request["userid"];
        context.Session["EntryProfileType"] = context.Request["EntryProfileType"];
        context.Response.Redirect(returnUrl);
    }
}
