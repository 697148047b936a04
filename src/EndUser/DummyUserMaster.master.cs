/// <summary>
/// Master page exposing four display flags, all true by default.
/// </summary>
public class EndUser_DummyUserMaster : System.Web.UI.MasterPage {
    public bool DisplayUserHeader = true;
    public bool DisplayUserLogout = true;
    public bool DisplayMenu = true;
    public bool DisplayNavigator = true;
}
