<%@ Page Language="C#" MasterPageFile="~/EndUser/DummyUserMaster.master" Inherits="frmSettingSecretAnswer" %>
<%@ Register TagPrefix="ft" Namespace="FTWebControl" Assembly="iNetNet" %>
<asp:Content ContentPlaceHolderID="cphMain" runat="server">
<table>
<tr><th colspan="2"><ft:FTWebLiteral ID="FTWebLiteral2" runat="server" Text="Password Settings" /></th></tr>
<tr><td><ft:FTWebLiteral ID="FTWebLiteral1" runat="server" Text="User ID" /></td><td><asp:TextBox ID="txtUserID" runat="server" /></td></tr>
<tr><td><ft:FTWebLiteral ID="FTWebLiteral3" runat="server" Text="Email ID" /></td><td><asp:TextBox ID="txtEmailID" runat="server" /></td></tr>
<tr><td><ft:FTWebLiteral ID="FTWebLiteral4" runat="server" Text="Secret Question" /></td><td><asp:DropDownList ID="ddlSecretQuest" runat="server" /></td></tr>
<tr><td><ft:FTWebLiteral ID="FTWebLiteral5" runat="server" Text="Secret Answer" /></td><td><asp:TextBox ID="txtSecretAns" runat="server" /></td></tr>
<tr><td colspan="2"><ft:FTWebButton ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
<ft:FTWebButton ID="btnClear" runat="server" Text="Clear" OnClick="btnClear_Click" /></td></tr>
<tr><td colspan="2" id="tdMesg" runat="server"></td></tr>
</table>
</asp:Content>
