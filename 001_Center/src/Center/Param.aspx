<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Center.Param" %>
<asp:Content ID="Entete" ContentPlaceHolderID="Menu" runat="server">
    <asp:HyperLink ID="MenuAccueil" runat="server" NavigateUrl="~/Administration.aspx" Text="Home" />
</asp:Content>
<asp:Content ID="Contenu" ContentPlaceHolderID="MainContent" runat="server">
    <center:SiteParamsControl ID="SiteParamsControl" runat="server" />
</asp:Content>
