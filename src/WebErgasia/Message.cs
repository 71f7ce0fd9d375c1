using System.Web.UI;
using System.Web;

namespace WebErgasia
{
    /// <summary>
    /// Shows text as a browser alert through a startup script registered under a single fixed key.
    /// ASP.NET keeps only the first script registered for a given type and key, so only the first
    /// Show call in a request is displayed.
    /// </summary>
    public class Message
    {
        public static void Show(Page p,string s)
        {
            string cstrScript= "alert(\""+s+"\")";
            p.ClientScript.RegisterStartupScript(p.GetType(),"ServerControlScript",cstrScript,true);
        }
    }
}
