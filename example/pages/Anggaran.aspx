<%@ Page Language="C#" Inherits="Example.AnggaranPage" %>
<html>
<head runat="server"><title>Anggaran</title>
<script type="text/javascript">function confirmHapus() { return confirm('Hapus data ini?'); }</script>
</head>
<body>
<form id="form1" runat="server">
  <a href="Rekening.aspx">Rekening</a> | <a href="AnggaranTree.aspx">Anggaran (lookup tree)</a>
  <h3><asp:Label ID="ulbl_Title" runat="server" Text="Anggaran: tambah dari lookup grid" /></h3>
  <asp:Panel ID="upnl_filter" runat="server"><asp:GridView ID="ugrv_filter" runat="server" OnInit="ugrv_Init" AutoGenerateColumns="false" /></asp:Panel>
  <asp:ImageButton ID="ubtn_Find" runat="server" AlternateText="Cari" OnClick="ubtn_Find_Click" />
  <asp:ImageButton ID="ubtn_Add" runat="server" AlternateText="Tambah" OnClick="ubtn_Add_Click" />
  <asp:ImageButton ID="ubtn_Pilih" runat="server" AlternateText="Pilih rekening (halaman lookup)" OnClick="ubtn_Pilih_Click" />
  <asp:ImageButton ID="ubtn_AddForm" runat="server" AlternateText="Tambah lewat form" OnClick="ubtn_AddForm_Click" />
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
    <asp:GridView ID="ugrv_form" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="5"
        OnRowCreated="ugrv_form_RowCreated" OnPageIndexChanging="ugrv_form_PageIndexChanging">
      <Columns>
        <asp:TemplateField>
          <HeaderTemplate><asp:CheckBox ID="uchk_HPilih" runat="server" AutoPostBack="true" OnCheckedChanged="uchk_HPilih_CheckedChanged" /></HeaderTemplate>
          <ItemTemplate><asp:CheckBox ID="uchk_Pilih" runat="server" AutoPostBack="true" OnCheckedChanged="uchk_Pilih_CheckedChanged" /></ItemTemplate>
        </asp:TemplateField>
        <asp:BoundField DataField="Field" />
        <asp:BoundField DataField="Nama" />
      </Columns>
    </asp:GridView>
    <asp:ImageButton ID="ubtn_FindLookup" runat="server" AlternateText="Muat ulang" OnClick="ubtn_FindLookup_Click" />
    <asp:ImageButton ID="ubtn_Save" runat="server" AlternateText="Simpan" OnClick="ubtn_Save_Click" />
    <asp:ImageButton ID="ubtn_Cancel" runat="server" AlternateText="Batal" CausesValidation="false" OnClick="ubtn_Cancel_Click" />
  </asp:Panel>
</form>
</body>
</html>
