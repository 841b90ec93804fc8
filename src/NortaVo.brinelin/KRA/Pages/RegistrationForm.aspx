<%@ Page Language="C#" AutoEventWireup="true" CodeFile="RegistrationForm.aspx.cs" Inherits="KRA_Pages_RegistrationForm" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>KRA Registration</title>
    <script type="text/javascript">
        var AppliNoMessages = {
            Exist: 'This application number is registered already.',
            UserSaved: 'You have saved a draft of this application.',
            UserInserting: 'You are entering this application.',
            Invalid: 'Another user holds a draft of this application.',
            Final: 'Another user holds this application in final entry.'
        };
        function CbpAppliNo_EndCallback(s, e) {
            if (s.cpAppliNoCheck) alert(AppliNoMessages[s.cpAppliNoCheck] || 'This application is entered as form ' + s.cpAppliNoCheck.replace('!', '') + ' by the other team.');
        }
        function CbpImage_EndCallback(s, e) {
            if (s.cpDocumentCheckng == 'F') alert('No documents are uploaded.');
            if (s.cpDocumentCheckng == 'Less') alert('Upload at least three mandatory documents.');
            if (s.cpDocumentCheckng == 'Exist') alert('A document type is uploaded more than once.');
            if (s.cpPartnerCheckng == 'F') alert('Enter the partners of this client.');
            if (s.cpPartnerDocumentCheckng == 'F') alert('Upload the documents of the contact persons.');
            if (s.cpImageChecked == 'T') alert('The documents are in order.');
        }
        function ClntTypeChanged() {
            var type = document.querySelector('#RdoClntType input:checked').value;
            ComboAnnualIncm.PerformCallback(type);
            CallServer(type, '');
        }
        function ReceiveServerData(html, context) {
            document.getElementById('cmbAccHolderType').outerHTML = html;
        }
        window.onload = ClntTypeChanged;
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr>
                <td>Company</td>
                <td><dxe:ASPxComboBox ID="ComboCompany" runat="server" /></td>
            </tr>
            <tr>
                <td>Application No</td>
                <td><dxe:ASPxTextBox ID="TxtAppliNo" runat="server" onblur="CbpAppliNo.PerformCallback('CheckAppliNoExist~' + this.value)" /></td>
            </tr>
            <tr>
                <td>Branch</td>
                <td><dxcp:ASPxCallbackPanel ID="CbpAppliNo" runat="server" ClientInstanceName="CbpAppliNo" OnCallback="CbpAppliNo_Callback" ClientSideEvents-EndCallback="CbpAppliNo_EndCallback">
                    <dxe:ASPxComboBox ID="cmbBranch" runat="server" />
                </dxcp:ASPxCallbackPanel></td>
            </tr>
            <tr>
                <td>Client Type</td>
                <td><asp:RadioButtonList ID="RdoClntType" runat="server" RepeatDirection="Horizontal" onchange="ClntTypeChanged()">
                    <asp:ListItem Value="I" Text="Individual" Selected="True" />
                    <asp:ListItem Value="N" Text="Non-Individual" />
                </asp:RadioButtonList></td>
            </tr>
            <tr>
                <td>Group Type</td>
                <td><dxe:ASPxComboBox ID="ddlgrouptype" runat="server" ClientInstanceName="ddlgrouptype" OnCallback="ddlgrouptype_Callback" onfocus="if (this.options.length == 0) window.ddlgrouptype.PerformCallback('GroupTypeBind')" /></td>
            </tr>
            <tr>
                <td>IPV Done By (code)</td>
                <td><input type="text" onblur="CbpIpvBy.PerformCallback('BindIPVBy~' + this.value)" /></td>
                <td><dxcp:ASPxCallbackPanel ID="CbpIpvBy" runat="server" ClientInstanceName="CbpIpvBy" OnCallback="CbpIpvBy_Callback">
                    <dxe:ASPxTextBox ID="TxtIPVby" runat="server" ReadOnly="true" />
                </dxcp:ASPxCallbackPanel></td>
            </tr>
            <tr>
                <td>Second Holder's IPV Done By (code)</td>
                <td><input type="text" onblur="CbpCHIpvBy.PerformCallback('BindIPVCHBy~' + this.value)" /></td>
                <td><dxcp:ASPxCallbackPanel ID="CbpCHIpvBy" runat="server" ClientInstanceName="CbpCHIpvBy" OnCallback="CbpCHIpvBy_Callback">
                    <dxe:ASPxTextBox ID="TxtCHIPVby" runat="server" ReadOnly="true" />
                </dxcp:ASPxCallbackPanel></td>
            </tr>
            <tr>
                <td>Annual Income</td>
                <td><dxe:ASPxComboBox ID="ComboAnnualIncm" runat="server" ClientInstanceName="ComboAnnualIncm" OnCallback="ComboAnnualIncm_Callback" /></td>
            </tr>
            <tr>
                <td>Account Holder Type</td>
                <td><dxe:ASPxComboBox ID="cmbAccHolderType" runat="server" /></td>
            </tr>
            <tr>
                <td>Documents</td>
                <td><dxcp:ASPxCallbackPanel ID="CbpImage" runat="server" ClientInstanceName="CbpImage" OnCallback="CbpImage_Callback" ClientSideEvents-EndCallback="CbpImage_EndCallback">
                    <input type="button" value="Check Documents" onclick="CbpImage.PerformCallback('CheckImage')" />
                </dxcp:ASPxCallbackPanel></td>
            </tr>
        </table>
    </form>
</body>
</html>
