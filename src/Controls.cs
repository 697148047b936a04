/*
 * Empty subclasses of ASP.NET page and web control types, adding no behavior.
 */
namespace FT.EndUserDetails {
    public class BasePage : System.Web.UI.Page {
    }
}

namespace FTWebControl {
    public class FTWebLiteral : System.Web.UI.WebControls.Literal {
    }

    public class FTWebButton : System.Web.UI.WebControls.Button {
    }
}
