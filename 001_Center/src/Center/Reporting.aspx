<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Center.Reporting" %>
<%@ Import Namespace="System.Linq" %>
<%@ Import Namespace="Center.Classes.MyReportDotNet" %>
<%@ Import Namespace="MyGlobal.CompatibiliteDelphi" %>
<asp:Content ID="Contenu" ContentPlaceHolderID="MainContent" runat="server">
<% if (Classeur == null) { %>
    <p class="erreur">This reporting does not exist or is not addressed to you.</p>
<% } else if (Classeur.HasErreurChargement) { %>
    <p class="erreur"><%: Classeur.ErreurChargement %></p>
<% } else { %>
    <h1><%: Classeur.NomTraduit %></h1>
    <% if (!IsPostBack) { %><script>window.onload = function () { document.forms[0].submit(); };</script><% } %>
    <% foreach (MyPage page in Pages.Where(p => p.IsVisible)) { %>
    <h2><%: page.NomTraduit %></h2>
    <table id="<%= page.ID %>" style="background-color:<%= page.CouleurFond %>">
        <% for (int ligne = 1; ligne <= page.NombreLigne; ligne++) { %>
        <tr style="height:<%= page.TailleLignes[ligne - 1] %>px">
            <% for (int colonne = 1; colonne <= page.NombreColonne; colonne++) {
                MyFusion fusion = Fusion(page.Fusions, ligne, colonne);
                if (fusion != null && (fusion.PremiereLigne != ligne || fusion.PremiereColonne != colonne)) continue; %>
            <td rowspan="<%= fusion == null ? 1 : fusion.RowSpan %>" colspan="<%= fusion == null ? 1 : fusion.ColSpan %>" style="width:<%= page.TailleColonnes[colonne - 1] %>px">
            <% foreach (MyReport_ report in page.Reports.Where(r => r.PositionLigne == ligne && r.PositionColonne == colonne)) { %>
                <style type="text/css"><%= Center.Style.StyleCSSReport(report) %></style>
                <div id="<%= report.GetUpdatePanelID(page) %>">
                <% if (!report.IsTitreVide) { %><div class="titre"><%: report.Titre %></div><% } %>
                <% foreach (MyTableau tableau in report.CreerReport(IsPostBack, Zooms.Contains(report.Nom))) {
                    foreach (MyTableau grille in new[] { report.GetFiltreRuptureAlerteTableau(tableau), tableau }.Where(t => t != null)) { %>
                <table>
                    <% for (int l = 0; l < grille.NombreLigne; l++) { %>
                    <tr>
                        <% for (int c = 0; c < grille.NombreColonne; c++) {
                            MyFusion f = Fusion(grille.Fusions, l, c);
                            if (f != null && (f.PremiereLigne != l || f.PremiereColonne != c)) continue;
                            string champ = grille.GetUniqueIDChampCellule(l, c); %>
                        <td rowspan="<%= f == null ? 1 : f.RowSpan %>" colspan="<%= f == null ? 1 : f.ColSpan %>" class="<%= Center.Style.NomClasseCSS(report.Nom, grille.GetDispositionCellule(l, c)) %><%= champ == "" ? "" : " " + Center.Style.NomClasseCSS(report.Nom, champ) %><%= grille.IsCelluleAlerte1Enabled(l, c) ? " " + Center.Style.NomClasseCSS(report.Nom, champ, 1) : "" %><%= grille.IsCelluleAlerte2Enabled(l, c) ? " " + Center.Style.NomClasseCSS(report.Nom, champ, 2) : "" %><%= grille.IsCelluleAlerte3Enabled(l, c) ? " " + Center.Style.NomClasseCSS(report.Nom, champ, 3) : "" %>">
                        <% if (report.IsMaitre && !grille.IsEnregistrementCelluleNull(l, c)) {
                            StringList zoom = new StringList { report.Nom };
                            zoom.AddRange(grille.EnumererValeurEnregistrement(l, c)); %>
                            <button type="submit" name="Zoom" value="<%: Server.UrlEncode(zoom.CommaText) %>"><%: grille.GetValeurCellule(l, c) %></button>
                        <% } else { %><%: grille.GetValeurCellule(l, c) %><% } %>
                        </td>
                        <% } %>
                    </tr>
                    <% } %>
                </table>
                <% } } %>
                <% if (report.IsHorodate) { %><div class="horodatage"><%: report.Horodatage %></div><% } %>
                <% if (report.IsAfficherBoutonMaj) { %><button type="submit">Update</button><% } %>
                </div>
            <% } %>
            </td>
            <% } %>
        </tr>
        <% } %>
    </table>
    <% } %>
<% } %>
</asp:Content>
