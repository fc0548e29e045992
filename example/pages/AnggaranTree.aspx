<%@ Page Language="C#" Inherits="Example.AnggaranTreePage" %>
<html>
<head runat="server"><title>Anggaran</title>
<script type="text/javascript">function confirmHapus() { return confirm('Hapus data ini?'); }</script>
</head>
<body>
<form id="form1" runat="server">
  <a href="Rekening.aspx">Rekening</a> | <a href="Anggaran.aspx">Anggaran (lookup grid)</a>
  <h3><asp:Label ID="ulbl_Title" runat="server" Text="Anggaran: tambah dari lookup pohon" /></h3>
  <asp:Panel ID="upnl_filter" runat="server"><asp:GridView ID="ugrv_filter" runat="server" OnInit="ugrv_Init" AutoGenerateColumns="false" /></asp:Panel>
  <asp:ImageButton ID="ubtn_Find" runat="server" AlternateText="Cari" OnClick="ubtn_Find_Click" />
  <asp:ImageButton ID="ubtn_Add" runat="server" AlternateText="Tambah" OnClick="ubtn_AddTree_Click" />
  <asp:ImageButton ID="ubtn_Print" runat="server" AlternateText="Cetak" Visible="false" />
  <asp:ImageButton ID="ubtn_Back" runat="server" AlternateText="Kembali" Visible="false" />
  <p><asp:Label ID="ulbl_Message" runat="server" ForeColor="Maroon" /><asp:HyperLink ID="uhl_Export" runat="server" Visible="false" /></p>
  <asp:GridView ID="ugrv_list" runat="server" OnInit="ugrv_Init" AutoGenerateColumns="false" AllowPaging="true" PageSize="5"
      OnRowCommand="ugrv_list_RowCommand" OnRowCreated="ugrv_list_RowCreated" OnPageIndexChanging="ugrv_list_PageIndexChanging"
      OnRowEditing="ugrv_list_RowEditing" OnRowUpdating="ugrv_list_RowUpdating" OnRowCancelingEdit="ugrv_list_RowCancelingEdit">
    <Columns>
      <asp:CommandField ShowEditButton="true" EditText="Ubah" UpdateText="Simpan" CancelText="Batal" />
      <asp:TemplateField><ItemTemplate>
        <asp:ImageButton ID="ubtn_Delete" runat="server" AlternateText="Hapus" OnClick="ubtn_Delete_Click" />
      </ItemTemplate></asp:TemplateField>
    </Columns>
  </asp:GridView>
  <asp:Panel ID="upnl_form" runat="server" Visible="false" BorderStyle="Solid" BorderWidth="1">
    <h4><asp:Label ID="ulbl_Judul" runat="server" /></h4>
    <asp:TreeView ID="utrv_Lookup" runat="server" ShowCheckBoxes="All" />
    <asp:GridView ID="ugrv_form" runat="server" OnInit="ugrv_Init" AutoGenerateColumns="false" ShowHeader="false" />
    <asp:ImageButton ID="ubtn_FindLookup" runat="server" AlternateText="Muat ulang" OnClick="ubtn_FindLookup_Click" />
    <asp:ImageButton ID="ubtn_Save" runat="server" AlternateText="Simpan" OnClick="ubtn_Save_Click" />
    <asp:ImageButton ID="ubtn_Cancel" runat="server" AlternateText="Batal" CausesValidation="false" OnClick="ubtn_Cancel_Click" />
  </asp:Panel>
</form>
</body>
</html>
