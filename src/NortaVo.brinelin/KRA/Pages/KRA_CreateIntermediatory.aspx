<%@ Page Language="C#" AutoEventWireup="true" CodeFile="KRA_CreateIntermediatory.aspx.cs" Inherits="KRA_KRA_CreateIntermediatory" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>KRA Intermediary</title>
    <script type="text/javascript">
        var EditID = null;
        function SignOff() {
            window.location = '../../SignIn.axd?ReturnUrl=' + encodeURIComponent(window.location.pathname);
        }
        function PageLoad() {
            cmbCompany.GetElement().focus();
        }
        function height() {
            if (window.frameElement) window.frameElement.height = document.body.scrollHeight;
        }
        function Reset() {
            EditID = null;
            document.getElementById('txtIntermediatoryID').value = '';
            document.getElementById('txtUploadUser').value = '';
            cmbCompany.PerformCallback('');
            cmbAgency.PerformCallback('');
        }
        function Save() {
            grid.PerformCallback(EditID == null ? 'SaveProfession' : 'UpdateProfession~' + EditID);
        }
        function grid_EndCallback(s, e) {
            if (s.cpExists == 'Exists') alert('This company already uses this agency.');
            if (s.cpinsert) alert(s.cpinsert == 'Success' ? 'Saved successfully.' : 'Could not save.');
            if (s.cpUpdate) alert(s.cpUpdate == 'Success' ? 'Updated successfully.' : 'Could not update.');
            if (s.cpDelete) alert(s.cpDelete == 'Success' ? 'Deleted successfully.' : 'Could not delete.');
            if (s.cpinsert == 'Success' || s.cpUpdate == 'Success') Reset();
            if (s.cpEdit) {
                var data = s.cpEdit.split('~');
                cmbCompany.SetValue(data[1]);
                cmbAgency.SetValue(data[2]);
                document.getElementById('txtIntermediatoryID').value = data[3];
                document.getElementById('txtUploadUser').value = data[4];
                EditID = data[5];
            }
            height();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr>
                <td>Company</td>
                <td><dxe:ASPxComboBox ID="CmbCompanyName" runat="server" ClientInstanceName="cmbCompany" OnCallback="CmbCompanyName_Callback" /></td>
            </tr>
            <tr>
                <td>KYC Agency</td>
                <td><dxe:ASPxComboBox ID="cmbAgency" runat="server" ClientInstanceName="cmbAgency" OnCallback="cmbAgency_Calback" /></td>
            </tr>
            <tr>
                <td>Intermediary ID</td>
                <td><dxe:ASPxTextBox ID="txtIntermediatoryID" runat="server" /></td>
            </tr>
            <tr>
                <td>Upload User ID</td>
                <td><dxe:ASPxTextBox ID="txtUploadUser" runat="server" /></td>
            </tr>
            <tr>
                <td></td>
                <td><input type="button" value="Save" onclick="Save()" /> <input type="button" value="Cancel" onclick="Reset()" /></td>
            </tr>
        </table>
        <dxwgv:ASPxGridView ID="GvCredential" runat="server" ClientInstanceName="grid" AutoGenerateColumns="False"
            OnCustomCallback="GvCredential_CustomCallback" ClientSideEvents-EndCallback="grid_EndCallback">
            <Columns>
                <dxwgv:GridViewDataTextColumn Caption="Company">
                    <DataItemTemplate><%# GetCompany(Convert.ToString(Eval("KRA_CompanyID"))) %></DataItemTemplate>
                </dxwgv:GridViewDataTextColumn>
                <dxwgv:GridViewDataTextColumn Caption="KYC Agency">
                    <DataItemTemplate><%# GetAgencyName(Convert.ToString(Eval("KRA_Agency"))) %></DataItemTemplate>
                </dxwgv:GridViewDataTextColumn>
                <dxwgv:GridViewDataTextColumn Caption="Intermediary ID">
                    <DataItemTemplate><%# Eval("KRA_IntermediaryID") %></DataItemTemplate>
                </dxwgv:GridViewDataTextColumn>
                <dxwgv:GridViewDataTextColumn Caption="Upload User ID">
                    <DataItemTemplate><%# Eval("KRA_UploadUserId") %></DataItemTemplate>
                </dxwgv:GridViewDataTextColumn>
                <dxwgv:GridViewDataTextColumn>
                    <DataItemTemplate>
                        <a href="javascript:void(0)" onclick="grid.PerformCallback('Edit~<%# Eval("KRA_CompanyID") %>~<%# Eval("KRA_Agency") %>~<%# Eval("KRA_IntermediaryID") %>~<%# Eval("KRA_UploadUserId") %>~<%# Eval("KRA_ID") %>')">Edit</a>
                        <a href="javascript:void(0)" onclick="if (confirm('Delete the setting of <%# GetCompany(Convert.ToString(Eval("KRA_CompanyID"))) %> with <%# GetAgency(Convert.ToString(Eval("KRA_Agency"))) %>?')) grid.PerformCallback('Delete~<%# Eval("KRA_ID") %>')">Delete</a>
                    </DataItemTemplate>
                </dxwgv:GridViewDataTextColumn>
            </Columns>
        </dxwgv:ASPxGridView>
    </form>
</body>
</html>
