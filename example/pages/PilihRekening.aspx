<%@ Page Language="C#" Inherits="Example.PilihRekeningPage" %>
<html>
<head runat="server"><title>Pilih Rekening</title></head>
<body>
<form id="form1" runat="server">
  <h3><asp:Label ID="ulbl_Title" runat="server" /></h3>
  <asp:DropDownList ID="uddl_Field" runat="server"><asp:ListItem Value="Nama" /><asp:ListItem Value="Jenis" /></asp:DropDownList>
  <asp:TextBox ID="utxt_Value" runat="server" />
  <asp:ImageButton ID="ubtn_Find" runat="server" AlternateText="Cari" OnClick="ubtn_Find_Click" />
  <p><asp:Label ID="ulbl_Message" runat="server" ForeColor="Maroon" /></p>
  <asp:GridView ID="ugrv_list" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
      DataKeyNames="Kode" OnRowCreated="ugrv_list_Created" OnPageIndexChanging="ugrv_list_PageIndexChanging">
    <Columns>
      <asp:TemplateField>
        <HeaderTemplate><asp:CheckBox ID="uchk_SelectAll" runat="server" AutoPostBack="true" OnCheckedChanged="uchk_SelectAll_CheckedChanged" /></HeaderTemplate>
        <ItemTemplate><asp:CheckBox ID="uchk_Select" runat="server" AutoPostBack="true" OnCheckedChanged="uchk_Select_CheckedChanged" /></ItemTemplate>
      </asp:TemplateField>
      <asp:BoundField DataField="Kode" HeaderText="Kode" />
      <asp:BoundField DataField="Nama" HeaderText="Nama" />
      <asp:BoundField DataField="Jenis" HeaderText="Jenis" />
    </Columns>
    <SelectedRowStyle BackColor="LightGreen" />
  </asp:GridView>
  <asp:ImageButton ID="ubtn_Save" runat="server" AlternateText="Simpan" OnClick="ubtn_Save_Click" />
  <asp:ImageButton ID="ubtn_Back" runat="server" AlternateText="Kembali" OnClick="ubtn_Back_Click" />
</form>
</body>
</html>
