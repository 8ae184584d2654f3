<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Center._Default" %>
<asp:Content ID="ContenuMenu" ContentPlaceHolderID="Menu" runat="server">
    <asp:UpdatePanel ID="UpdatePanel_Menu" runat="server">
        <ContentTemplate>
            <asp:HyperLink ID="MenuAccueil" runat="server" NavigateUrl="~/Default.aspx" Text="Home" />
            <asp:LinkButton ID="lkbMonProfil" runat="server" OnClick="MonProfil_Click" CausesValidation="false" Text="My profile" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel_MajReporting" runat="server">
        <ContentTemplate>
            <asp:LinkButton ID="MajProjet" runat="server" OnClick="MajProjet_Click" CausesValidation="false" Text="Reload the reportings" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:Panel ID="pnMonProfil" runat="server" CssClass="popup">
        <asp:Panel ID="wctlChangeMyPassword" runat="server">
            <asp:Literal ID="litUser" runat="server" Text="User: " /><asp:LoginName ID="UserName1" runat="server" />
            <p>
                <asp:Label ID="lblcurrentpassword" runat="server" AssociatedControlID="CurrentPassword" Text="Current password" />
                <asp:TextBox ID="CurrentPassword" runat="server" TextMode="Password" />
            </p>
            <p>
                <asp:Label ID="lblNewPassword" runat="server" AssociatedControlID="NewPassword" Text="New password" />
                <asp:TextBox ID="NewPassword" runat="server" TextMode="Password" />
            </p>
            <p>
                <asp:Label ID="lblConfirmNewPassword" runat="server" AssociatedControlID="ConfirmNewPassword" Text="Confirm the new password" />
                <asp:TextBox ID="ConfirmNewPassword" runat="server" TextMode="Password" />
                <asp:CompareValidator ID="ConfirmNewPasswordCompare" runat="server" ControlToValidate="ConfirmNewPassword" ControlToCompare="NewPassword" Text="*" ErrorMessage="The confirmation differs from the new password." ValidationGroup="MotDePasse" />
            </p>
            <asp:Button ID="ChangePasswordPushButton" runat="server" Text="Change the password" OnClick="ChangePasswordPushButton_OnClick" ValidationGroup="MotDePasse" />
            <asp:Button ID="CancelPushButton" runat="server" OnClick="CancelPasswordPushButton_OnClick" CausesValidation="false" />
            <center:AjaxValidationSummary ID="ValidationSummary1" runat="server" ValidationGroup="MotDePasse" />
            <asp:Label ID="litWrongPass" runat="server" CssClass="VerrouMsgErr" />
            <asp:Label ID="litPasswordOK" runat="server" />
        </asp:Panel>
    </asp:Panel>
    <ajax:ModalPopupExtender ID="mpeMonProfil" runat="server" TargetControlID="lkbMonProfil" PopupControlID="pnMonProfil" />
</asp:Content>
<asp:Content ID="Contenu" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="panMenuTag" runat="server">
        <asp:LinkButton ID="lkbTousDocument" runat="server" OnClick="lkbTousDocument_Click" CausesValidation="false" Text="All" />
        <asp:TextBox ID="tbSelectTag" runat="server" style="display:none" />
        <asp:ListView ID="lvTagLocal" runat="server" EnableViewState="false" DataSourceID="odsTagLocal" DataKeyNames="ID" OnItemCommand="lvTagLocal_ItemCommand" OnItemDataBound="lvTagLocal_OnItemDataBound" OnItemDeleted="lvTag_ItemDeleted">
            <LayoutTemplate><ul><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></ul></LayoutTemplate>
            <ItemTemplate>
                <li>
                    <asp:LinkButton ID="lkbTag" runat="server" CommandName="s38108201" CommandArgument='<%# Eval("ID") %>' CausesValidation="false" style='<%# "background-color:" + Eval("Couleur") + ";color:" + Eval("CouleurTexte") %>' Text='<%# Eval("Nom") %>' />
                    <asp:LinkButton ID="lkbModifierTag" runat="server" CommandName="s38108356" CommandArgument='<%# Eval("ID") %>' CausesValidation="false" Text="Edit" />
                    <asp:LinkButton ID="s38108260" runat="server" CommandName="Delete" CausesValidation="false" Text="Delete" />
                </li>
            </ItemTemplate>
        </asp:ListView>
        <asp:ObjectDataSource ID="odsTagLocal" runat="server" TypeName="Center.Sources" SelectMethod="GetTagLocal" DeleteMethod="SupprimerTag" />
        <asp:LinkButton ID="lkbAjouterTagLocal" runat="server" CausesValidation="false" Text="Add a tag" />
    </asp:Panel>
    <asp:Panel ID="panAjouterTag" runat="server" CssClass="popup">
        <asp:TextBox ID="tbIdTag" runat="server" style="display:none" />
        <asp:TextBox ID="tbNomEdit" runat="server" style="display:none" />
        <asp:Label ID="lbNomTag" runat="server" AssociatedControlID="tbNomTag" Text="Name" />
        <asp:TextBox ID="tbNomTag" runat="server" />
        <asp:RequiredFieldValidator ID="rfvTbNomTag" runat="server" ControlToValidate="tbNomTag" Text="*" ErrorMessage="The tag needs a name." ValidationGroup="Tag" />
        <asp:CustomValidator ID="cvNomTag" runat="server" ControlToValidate="tbNomTag" OnServerValidate="ValiderNomTag" Text="*" ErrorMessage="This tag name is already used." ValidationGroup="Tag" />
        <asp:Label ID="lbCouleurTag" runat="server" Text="Colour" />
        <input type="color" onchange="this.nextElementSibling.value = this.value" /><asp:HiddenField ID="hfCouleurTag" runat="server" />
        <asp:Label ID="lbCouleurTexteTag" runat="server" Text="Text colour" />
        <input type="color" onchange="this.nextElementSibling.value = this.value" /><asp:HiddenField ID="hfCouleurTexteTag" runat="server" />
        <asp:Button ID="btAjouterTag" runat="server" Text="Add" OnClick="btAjouterTag_Click" ValidationGroup="Tag" />
        <asp:Button ID="btModifierTag" runat="server" Text="Save" OnClick="btModifierTag_Click" ValidationGroup="Tag" Visible="false" />
        <asp:Button ID="btCancelTag" runat="server" Text="Cancel" OnClick="btCancelTag_Click" CausesValidation="false" />
        <center:AjaxValidationSummary ID="vsPanTag" runat="server" ValidationGroup="Tag" />
    </asp:Panel>
    <ajax:ModalPopupExtender ID="mpeAjouterTagLocal" runat="server" TargetControlID="lkbAjouterTagLocal" PopupControlID="panAjouterTag" />
    <asp:Panel ID="panMenuDocuments" runat="server">
        <asp:HyperLink ID="lkbAppliquerTag" runat="server" NavigateUrl="#" Text="Apply a tag" />
        <ajax:DropDownExtender ID="lkbAppliquerTag_DropDownExtender" runat="server" TargetControlID="lkbAppliquerTag" DropDownControlID="panListeTag" />
        <asp:Panel ID="panListeTag" runat="server">
            <asp:ListView ID="ListeTagCombo" runat="server" EnableViewState="false" DataSourceID="odsTagLocal" OnItemCommand="ListeTagCombo_ItemCommand">
                <LayoutTemplate><ul><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></ul></LayoutTemplate>
                <ItemTemplate>
                    <li><asp:LinkButton ID="lkbAppliquer" runat="server" CommandName="s38108307" CommandArgument='<%# Eval("ID") %>' CausesValidation="false" Text='<%# Eval("Nom") %>' /></li>
                </ItemTemplate>
            </asp:ListView>
        </asp:Panel>
        <asp:TextBox ID="tbRecherche" runat="server" />
        <asp:Button ID="Button1" runat="server" Text="Search" CausesValidation="false" />
    </asp:Panel>
    <asp:UpdatePanel ID="upanTab" runat="server" UpdateMode="Conditional">
        <ContentTemplate>
            <ajax:TabContainer ID="tcPrincipal" runat="server">
                <ajax:TabPanel ID="tabReporting" runat="server">
                    <ContentTemplate>
                        <asp:Panel ID="panPublications" runat="server">
                            <asp:Panel ID="panDescription" runat="server" Visible="false" CssClass="popup">
                                <asp:LinkButton ID="lkbCloseDescription" runat="server" OnClick="CloseDescriptionClick" CausesValidation="false"><asp:Image ID="closeDescription" runat="server" AlternateText="X" /></asp:LinkButton>
                                <asp:Label ID="labDescription" runat="server" />
                            </asp:Panel>
                            <asp:ListView ID="lvReportings" runat="server" DataSourceID="odsReporting" OnItemCommand="lvReportings_ItemCommand" OnItemDataBound="lvReportings_OnItemDataBound" OnDataBound="lvReportings_DataBound">
                                <LayoutTemplate><ul><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></ul></LayoutTemplate>
                                <ItemTemplate>
                                    <li>
                                        <asp:CheckBox ID="s38108292" runat="server" />
                                        <asp:LinkButton ID="s38108325" runat="server" CommandName="s38108993" CommandArgument='<%# Eval("Nom") %>' CausesValidation="false" Text='<%# Eval("NomTraduit") %>' />
                                        <asp:LinkButton ID="lkbDescription" runat="server" CommandName="s38109016" CausesValidation="false" Visible='<%# Eval("HasDescription") %>' Text="Description" />
                                        <asp:Repeater ID="rpTags" runat="server" DataSource='<%# new Center.Sources().GetPublicationTags((string)Eval("NomTraduit")) %>'>
                                            <ItemTemplate><span class="tag" style='<%# "background-color:" + Eval("Couleur") + ";color:" + Eval("CouleurTexte") %>'><%# Eval("Nom") %></span></ItemTemplate>
                                        </asp:Repeater>
                                        <%# Eval("ErreurChargement") %>
                                    </li>
                                </ItemTemplate>
                            </asp:ListView>
                            <asp:ObjectDataSource ID="odsReporting" runat="server" TypeName="Center.Sources" SelectMethod="GetReporting" UpdateMethod="ModifierPublication">
                                <SelectParameters>
                                    <asp:ControlParameter Name="recherche" ControlID="tbRecherche" PropertyName="Text" Type="String" />
                                    <asp:ControlParameter Name="idTag" ControlID="tbSelectTag" PropertyName="Text" Type="String" />
                                </SelectParameters>
                            </asp:ObjectDataSource>
                        </asp:Panel>
                    </ContentTemplate>
                </ajax:TabPanel>
                <ajax:TabPanel ID="tabDiffusion" runat="server">
                    <ContentTemplate>
                        <asp:Panel ID="panDiffusions" runat="server">
                            <asp:ListView ID="lvDiffusion" runat="server" DataSourceID="odsDiffusion" DataKeyNames="Chemin" OnItemDataBound="lvDiffusion_OnItemDataBound" OnDataBound="lvDiffusion_DataBound">
                                <LayoutTemplate><ul><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></ul></LayoutTemplate>
                                <ItemTemplate>
                                    <li>
                                        <asp:Panel ID="panEnteteDossier" runat="server">
                                            <asp:CheckBox ID="s38108292" runat="server" />
                                            <asp:Label ID="s38108340" runat="server" Text='<%# Eval("Chemin") %>' Visible="false" />
                                            <%# Eval("Nom") %>
                                            <asp:Repeater ID="rpTags" runat="server" DataSource='<%# Eval("Tags") %>'>
                                                <ItemTemplate><span class="tag" style='<%# "background-color:" + Eval("Couleur") + ";color:" + Eval("CouleurTexte") %>'><%# Eval("Nom") %></span></ItemTemplate>
                                            </asp:Repeater>
                                            <asp:ImageButton ID="s38108220" runat="server" CommandName="Delete" AlternateText="Delete" CausesValidation="false" />
                                        </asp:Panel>
                                        <asp:Panel ID="panDocuments" runat="server">
                                            <asp:ListView ID="lvDocuments" runat="server" DataSourceID="odsDocuments" DataKeyNames="Lien" OnItemDataBound="ListViewDocuments_OnItemDataBound">
                                                <LayoutTemplate><ul><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></ul></LayoutTemplate>
                                                <ItemTemplate>
                                                    <li>
                                                        <asp:HyperLink ID="hlDocument" runat="server" NavigateUrl='<%# "~/" + Eval("Lien") %>' Text='<%# Eval("Nom") %>' />
                                                        <asp:ImageButton ID="s38108220" runat="server" CommandName="Delete" AlternateText="Delete" CausesValidation="false" />
                                                    </li>
                                                </ItemTemplate>
                                            </asp:ListView>
                                            <asp:ObjectDataSource ID="odsDocuments" runat="server" TypeName="Center.Sources" SelectMethod="GetDocuments" DeleteMethod="SupprimerDocument">
                                                <SelectParameters>
                                                    <asp:ControlParameter Name="chemin" ControlID="s38108340" PropertyName="Text" Type="String" />
                                                    <asp:ControlParameter Name="recherche" ControlID="tbRecherche" PropertyName="Text" Type="String" />
                                                </SelectParameters>
                                            </asp:ObjectDataSource>
                                        </asp:Panel>
                                        <ajax:CollapsiblePanelExtender ID="s38108417" runat="server" TargetControlID="panDocuments" />
                                    </li>
                                </ItemTemplate>
                            </asp:ListView>
                            <asp:ObjectDataSource ID="odsDiffusion" runat="server" TypeName="Center.Sources" SelectMethod="GetDossiers" OnSelecting="odsDiffusion_Selecting" DeleteMethod="SupprimerDossier" UpdateMethod="ModifierDossier">
                                <SelectParameters>
                                    <asp:ControlParameter Name="recherche" ControlID="tbRecherche" PropertyName="Text" Type="String" />
                                    <asp:ControlParameter Name="idTag" ControlID="tbSelectTag" PropertyName="Text" Type="String" />
                                </SelectParameters>
                                <UpdateParameters>
                                    <asp:Parameter Name="chemin" Type="String" />
                                </UpdateParameters>
                            </asp:ObjectDataSource>
                        </asp:Panel>
                    </ContentTemplate>
                </ajax:TabPanel>
            </ajax:TabContainer>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:Panel ID="panelUpdateProgress" runat="server" />
    <asp:UpdateProgress ID="UpdateProg1" runat="server" AssociatedUpdatePanelID="upanTab"><ProgressTemplate>...</ProgressTemplate></asp:UpdateProgress>
    <ajax:ModalPopupExtender ID="ModalProgress" runat="server" TargetControlID="panelUpdateProgress" PopupControlID="panelUpdateProgress" />
</asp:Content>
