<%@ Control Language="C#" %>
<%-- Template of Center.Controls.SerialisationControl (Web.config, templateControls). The control finds
     its children by the keys of their hidden ids and attaches their events itself; the key and
     login lists are bound again on every request, so they keep no view state of their own. --%>
<div id="s38098384" runat="server">
    <p><asp:Label ID="s38098992" runat="server" /></p>
    <p><asp:Label ID="s38099166" runat="server" /></p>
    <p><asp:Label ID="s38099146" runat="server" /></p>
    <p>
        <asp:Button ID="s38100695" runat="server" Text="Activation" CausesValidation="false" />
        <asp:Button ID="s38100723" runat="server" Text="Deactivation" CausesValidation="false" />
        <asp:Button ID="s38100640" runat="server" Text="Request" CausesValidation="false" />
    </p>
    <div id="s38100658" runat="server">
        <asp:Button ID="s38100745" runat="server" Text="Named logins" CausesValidation="false" />
    </div>
</div>
<asp:MultiView ID="s38100942" runat="server">
    <asp:View ID="s38100869" runat="server">
        <p>
            <asp:Label ID="SerieDemandeLabel" runat="server" AssociatedControlID="s38099681" Text="Serial number" />
            <asp:TextBox ID="s38099681" runat="server" ReadOnly="true" />
        </p>
        <p>
            <asp:Label ID="CodeLabel" runat="server" AssociatedControlID="s38098190" Text="Reactivation code" />
            <asp:TextBox ID="s38098190" runat="server" />
            <asp:RegularExpressionValidator ID="s38099501" runat="server" ControlToValidate="s38098190" Text="*" />
        </p>
        <asp:Button ID="s38100125" runat="server" Text="Reactivate the evaluation" />
    </asp:View>
    <asp:View ID="s38100925" runat="server">
        <h3><asp:Label ID="s38099802" runat="server" /></h3>
        <p>
            <asp:Label ID="LicenceLabel" runat="server" AssociatedControlID="s38099912" Text="Licence" />
            <asp:TextBox ID="s38099912" runat="server" />
            <asp:RequiredFieldValidator ID="s38099954" runat="server" ControlToValidate="s38099912" Text="*" />
            <asp:RegularExpressionValidator ID="s38099733" runat="server" ControlToValidate="s38099912" Text="*" />
        </p>
        <p>
            <asp:Label ID="SerieLabel" runat="server" AssociatedControlID="s38099852" Text="Serial number" />
            <asp:TextBox ID="s38099852" runat="server" />
            <asp:RegularExpressionValidator ID="s38099816" runat="server" ControlToValidate="s38099852" Text="*" />
        </p>
        <div id="s38100589" runat="server">
            <asp:ListBox ID="s38100508" runat="server" SelectionMode="Multiple" />
            <asp:LinkButton ID="s38100950" runat="server" Text="Reload the profiles" CausesValidation="false" />
            <asp:CustomValidator ID="s38099864" runat="server" Text="*" />
        </div>
        <asp:ListView ID="s38099726" runat="server" EnableViewState="false">
            <LayoutTemplate><ul><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></ul></LayoutTemplate>
            <ItemTemplate>
                <li>
                    <asp:HiddenField ID="s38099253" runat="server" Value='<%# Container.DataItemIndex %>' />
                    <asp:TextBox ID="s38100355" runat="server" Text='<%# Eval("Cle") %>' />
                    <asp:RegularExpressionValidator ID="s38098291" runat="server" ControlToValidate="s38100355" Text="*" />
                    <asp:Image ID="Resultat" runat="server" ImageUrl='<%# Eval("ImageResultat") %>' Visible='<%# Eval("ShowResult") %>' />
                    <asp:Label ID="LibelleResultat" runat="server" Text='<%# Eval("LabelResultat") %>' />
                    <asp:LinkButton ID="s38099326" runat="server" Text="Remove" CausesValidation="false" Visible='<%# Eval("CanDelete") %>' />
                </li>
            </ItemTemplate>
        </asp:ListView>
        <p><asp:LinkButton ID="s38099760" runat="server" Text="Add a key" CausesValidation="false" /></p>
        <asp:Button ID="s38100841" runat="server" Text="Activate online" />
        <asp:Button ID="s38100147" runat="server" Text="Activate with the keys" />
    </asp:View>
    <asp:View ID="s38100563" runat="server">
        <h3><asp:Label ID="s38099093" runat="server" /></h3>
        <p><asp:ListBox ID="s38100535" runat="server" SelectionMode="Multiple" /></p>
        <asp:Button ID="s38100823" runat="server" Text="Deactivate online" />
        <asp:Button ID="s38100856" runat="server" Text="Deactivate manually" />
    </asp:View>
    <asp:View ID="s38100554" runat="server">
        <p><asp:Label ID="s38099876" runat="server" /></p>
        <asp:ListView ID="s38099512" runat="server" EnableViewState="false">
            <LayoutTemplate><ul><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></ul></LayoutTemplate>
            <ItemTemplate>
                <li>
                    <asp:Label ID="s38099590" runat="server" AssociatedControlID="s38098263" />
                    <asp:TextBox ID="s38098263" runat="server" Text='<%# Eval("LabelResultat") %>' ReadOnly='<%# Eval("ShowResult") %>' />
                    <asp:LinkButton ID="s38099636" runat="server" Text="Remove" CausesValidation="false" Visible='<%# Eval("CanDelete") %>' />
                </li>
            </ItemTemplate>
        </asp:ListView>
        <p><asp:LinkButton ID="s38099474" runat="server" Text="Add a login" CausesValidation="false" /></p>
        <asp:Button ID="s38099522" runat="server" Text="Save" />
        <asp:Button ID="s38099560" runat="server" Text="Finish" Visible="false" />
    </asp:View>
</asp:MultiView>
<p><asp:Label ID="s38099435" runat="server" /></p>
<p>
    <asp:Label ID="s38098997" runat="server" />
    <asp:LinkButton ID="s38100976" runat="server" Text="Back to the start" CausesValidation="false" Visible="false" />
</p>
