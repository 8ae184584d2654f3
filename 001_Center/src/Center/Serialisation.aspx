<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Center.Serialisation" %>
<asp:Content ID="Entete" ContentPlaceHolderID="Menu" runat="server">
    <asp:HyperLink ID="MenuAccueil" runat="server" NavigateUrl="~/Administration.aspx" Text="Home" />
</asp:Content>
<asp:Content ID="Contenu" ContentPlaceHolderID="MainContent" runat="server">
    <center:SerialisationControl ID="SerialisationControl" runat="server" />
</asp:Content>
