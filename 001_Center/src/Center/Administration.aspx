<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Center.Administration" %>
<asp:Content ID="Entete" ContentPlaceHolderID="Menu" runat="server">
    <asp:HyperLink ID="MenuAccueil" runat="server" NavigateUrl="~/Administration.aspx" Text="Home" />
</asp:Content>
<asp:Content ID="Contenu" ContentPlaceHolderID="MainContent" runat="server">
    <h2><asp:Literal ID="LiteralAdministrationTitre" runat="server" /></h2>
    <div id="divAdministrationMessage" runat="server" visible="false">
        <asp:Label ID="LiteralInformations" runat="server" Text="Information" />
        <asp:Literal ID="LiteralMsgChangementCouleur" runat="server" Text="The new colours show once the browser reloads the page." />
    </div>
    <p>
        <asp:HyperLink ID="LinkButton_Parametrage" runat="server" NavigateUrl="~/Param.aspx" Text="Settings" />
        <asp:Label ID="LabelParametrage" runat="server" Text="The projects, the administrator's password and the display of the site." />
    </p>
    <p>
        <asp:HyperLink ID="LinkButton_Serialisation" runat="server" NavigateUrl="~/Serialisation.aspx" Text="Licence" />
        <asp:Label ID="LabelSerialisation" runat="server" Text="The evaluation, the activation of the product and of its access, the named logins." />
    </p>
</asp:Content>
