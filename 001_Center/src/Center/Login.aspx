<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Center.Login" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajax" %>
<asp:Content ID="Contenu" ContentPlaceHolderID="MainContent" runat="server">
    <asp:UpdatePanel ID="upanLogin" runat="server">
        <ContentTemplate>
            <asp:Panel ID="Panel2" runat="server">
                <asp:Label ID="lbSessionExpire" runat="server" />
                <asp:Login ID="LoginUser" runat="server" OnAuthenticate="LoginUser_Authenticate" RememberMeSet="false" DisplayRememberMe="true">
                    <LayoutTemplate>
                        <asp:Literal ID="FailureText" runat="server" EnableViewState="false" />
                        <p>
                            <asp:Label ID="UserNameLabel" runat="server" AssociatedControlID="UserName" Text="Login" />
                            <asp:TextBox ID="UserName" runat="server" />
                            <asp:RequiredFieldValidator ID="UserNameRequired" runat="server" ControlToValidate="UserName" Text="*" ValidationGroup="Login" />
                        </p>
                        <p>
                            <asp:Label ID="PasswordLabel" runat="server" AssociatedControlID="Password" Text="Password" />
                            <asp:TextBox ID="Password" runat="server" TextMode="Password" />
                        </p>
                        <asp:Panel ID="panelListeProjet" runat="server" OnLoad="AfficherListeProjet">
                            <asp:DropDownList ID="listProjet" runat="server" DataSourceID="odsProjets" DataTextField="Nom" DataValueField="Nom" />
                            <asp:ObjectDataSource ID="odsProjets" runat="server" TypeName="Center.Login" SelectMethod="GetNomProjetList" />
                            <asp:CustomValidator ID="cvListProjet" runat="server" ControlToValidate="listProjet" ValidateEmptyText="true" OnServerValidate="ControlProjet_ServerValidate" Text="*" ValidationGroup="Login" />
                        </asp:Panel>
                        <asp:Panel ID="panelNomProjet" runat="server" OnLoad="AfficherListeProjet">
                            <asp:TextBox ID="tbProjetName" runat="server" />
                            <asp:CustomValidator ID="cvProjetName" runat="server" ControlToValidate="tbProjetName" ValidateEmptyText="true" OnServerValidate="ProjetName_ServerValidate" Text="*" ValidationGroup="Login" />
                        </asp:Panel>
                        <p><asp:CheckBox ID="RememberMe" runat="server" Text="Remember me" /></p>
                        <asp:Button ID="LoginButton" runat="server" CommandName="Login" Text="Log in" ValidationGroup="Login" />
                    </LayoutTemplate>
                </asp:Login>
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:Panel ID="panelUpdateProgress" runat="server" />
    <asp:UpdateProgress ID="UpdateProg1" runat="server" AssociatedUpdatePanelID="upanLogin"><ProgressTemplate>...</ProgressTemplate></asp:UpdateProgress>
    <ajax:ModalPopupExtender ID="ModalProgress" runat="server" TargetControlID="panelUpdateProgress" PopupControlID="panelUpdateProgress" />
</asp:Content>
