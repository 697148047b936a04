/*
 * Lets an end user save a secret question and answer against their user ID and email. On first
 * load it fills the question list from stp_GetSecretQuestions. On submit it encrypts the answer,
 * sends all four values to stp_UpdatePasswordSettingsForNetNetLite and shows the outcome in
 * tdMesg. Both handlers build their connection string from the user info for Session["UserID"]. A
 * non-empty ProductType query value switches the session to "Streaming" mode and hides the master
 * page's header, logout, menu and navigator, and the clear button keeps that value when it reloads
 * the page.
 */
using System;

public class frmSettingSecretAnswer : FT.EndUserDetails.BasePage, System.Web.SessionState.IRequiresSessionState {
    protected FTWebControl.FTWebLiteral FTWebLiteral2;
    protected FTWebControl.FTWebLiteral FTWebLiteral1;
    protected System.Web.UI.WebControls.TextBox txtUserID;
    protected FTWebControl.FTWebLiteral FTWebLiteral3;
    protected System.Web.UI.WebControls.TextBox txtEmailID;
    protected FTWebControl.FTWebLiteral FTWebLiteral4;
    protected System.Web.UI.WebControls.DropDownList ddlSecretQuest;
    protected FTWebControl.FTWebLiteral FTWebLiteral5;
    protected System.Web.UI.WebControls.TextBox txtSecretAns;
    protected FTWebControl.FTWebButton btnSubmit;
    protected FTWebControl.FTWebButton btnClear;
    protected System.Web.UI.HtmlControls.HtmlTableCell tdMesg;
    
    /// <summary>
    /// Casts base.Master so the Display flags can be set; the explicit cast throws if the page runs
    /// under a different master type.
    /// </summary>
    public EndUser_DummyUserMaster Master {
        get {
            return (EndUser_DummyUserMaster)base.Master;
        }
    }
    
    protected void Page_Load(object sender, System.EventArgs e) {
        
            try
            {
                // Mode is reset on every request, so it stays "Streaming" only while ProductType
                // is in the query string.
                Session["MODE"] = "WebAdmin";
                if (Request.QueryString["ProductType"] != null && Request.QueryString["ProductType"].Trim() != "")
                {
                    Session["MODE"] = "Streaming";
                    Master.DisplayUserHeader = false;
                    Master.DisplayUserLogout = false;
                    Master.DisplayMenu = false;
                    Master.DisplayNavigator = false;
                }
                // The server side also upper-cases the ID in btnSubmit_Click, so the stored value
                // does not depend on this script running.
                txtUserID.Attributes.Add("onkeypress", "javascript:ToUpper(event); return Text_NumAlphaKeyPress(event);");

                // Clearing here means a message shows only on the response to the submit that
                // produced it.
                tdMesg.InnerHtml = "";
                if (!Page.IsPostBack)
                {
                    GenericDBManipulation.DataFetcher DFr = new GenericDBManipulation.DataFetcher(FT.iNetNet.CommonMethods.SetUserInfo(Convert.ToString(Session["UserID"])).WEBADMINConString);
                    System.Data.DataTable dtSecretQuest = new System.Data.DataTable();
                    string strQ = " Exec stp_GetSecretQuestions "; int iErrNo = 0; string strErr = "";
                    dtSecretQuest = DFr.ExecuteTable(strQ, ref iErrNo, ref strErr, 0);
                    DFr.CloseConnection();
                    // A non-zero iErrNo means the fetch failed; the text is logged and the list
                    // gets no questions.
                    if (iErrNo == 0)
                    {
                        if (dtSecretQuest.Rows.Count > 0)
                        {
                            ddlSecretQuest.DataSource = dtSecretQuest;
                            ddlSecretQuest.DataValueField = "nSecretQuestCode";
                            ddlSecretQuest.DataTextField = "sSecretQuestion";
                            ddlSecretQuest.DataBind();
                        }
                        dtSecretQuest.Dispose();
                    }
                    else
                    {
                        FT.LogWriter.WriteLog("EndUser/frmSettingsSecretAnswer.aspx", "Page_Load", strErr.Trim());
                    }

                    // Inserted after binding, so it sits at index 0 even when the query failed or
                    // returned no rows; btnSubmit_Click resets the selection to its value 0.
                    System.Web.UI.WebControls.ListItem itm = new System.Web.UI.WebControls.ListItem();
                    itm.Value = "0"; itm.Text = "-Select-";
                    ddlSecretQuest.Items.Insert(0, itm);
                }
                txtUserID.Focus();
            }
            catch (Exception ex)
            {
                // Exceptions are only logged, so the page renders without any message to the user.
                FT.LogWriter.WriteLog("EndUser/frmSettingsSecretAnswer.aspx", "Page_Load", ex.ToString().Trim());
            }
        
    }
    
    protected void btnSubmit_Click(object sender, System.EventArgs e) {
        
            try
            {
                string strQ = ""; int iErrNo = 0;string strError = "";
                GenericDBManipulation.DataFetcher DFw = new GenericDBManipulation.DataFetcher(FT.iNetNet.CommonMethods.SetUserInfo(Convert.ToString(Session["UserID"])).WEBADMINConString);
                string strUserID = txtUserID.Text.ToUpper().Trim();
                string strEmailID = txtEmailID.Text.Trim();
                // With "-Select-" chosen this is 0, and the code still sends it.
                int intSecretQuestCode = Convert.ToInt32(ddlSecretQuest.SelectedValue);
                string strSecretAnswer = txtSecretAns.Text.Trim();
                // Trimming before encryption keeps surrounding spaces from changing the stored
                // value.
                strSecretAnswer = FT.iNetNet.CommonMethods.Encrypting(strSecretAnswer.Trim());
                // Single quotes are doubled to keep each value inside its SQL literal, e.g. O'Neil
                // becomes O''Neil; the integer code goes in unquoted.
                strQ = "Exec stp_UpdatePasswordSettingsForNetNetLite '" + strUserID.Trim().Replace("'", "''") + "', '" + strEmailID.Trim().Replace("'", "''") 
                        + "', " + intSecretQuestCode + ", '" + strSecretAnswer.Trim().Replace("'", "''") + "'";
                object objVal = DFw.ExecuteScalar(strQ, ref iErrNo, ref strError);
                DFw.CloseConnection();
                if (iErrNo == 0)
                {
                    string strRetVal = Convert.ToString(objVal);
                    // Only a scalar of "0" counts as success; any other value, including a null
                    // result, which Convert.ToString turns into "", is shown as incorrect
                    // information.
                    if (strRetVal == "0")
                        tdMesg.InnerHtml = "<font color='green'>Password settings updated successfully</font>";
                    else tdMesg.InnerHtml = "<font color='red'>Information provided is incorrect</font>";
                }
                else
                {
                    tdMesg.InnerHtml = "<font color='red'>Error occurred, while updating Password settings</font>";
                    FT.LogWriter.WriteLog("EndUser/frmSettingsSecretAnswer.aspx", "btnSubmit_Click", strError);
                }
                // Inputs are cleared after success, rejection or a procedure error, but not after
                // an exception, which skips to the catch.
                txtUserID.Text = "";
                txtEmailID.Text = "";
                ddlSecretQuest.SelectedValue = "0";
                txtSecretAns.Text = "";
            }
            catch (Exception ex)
            {
                FT.LogWriter.WriteLog("EndUser/frmSettingsSecretAnswer.aspx", "btnSubmit_Click", ex.ToString().Trim());
            }
        
    }
    
    protected void btnClear_Click(object sender, System.EventArgs e) {
        
            string strReferral = "";
            // Carrying ProductType over keeps the streaming layout on the reloaded page.
            if (Request.QueryString["ProductType"] != null && Request.QueryString["ProductType"].Trim() != "")
                strReferral = "?ProductType=" + Request.QueryString["ProductType"].Trim();
            // Passing false ends the response without aborting the thread, and the fresh GET
            // rebinds the question list.
            Response.Redirect("frmSettingSecretAnswer.aspx" + strReferral, false);
        
    }
}
