<%@ Page Language="C#" Inherits="Example.RekeningPage" %>
<html>
<head runat="server"><title>Rekening</title>
<script type="text/javascript">function confirmHapus() { return confirm('Hapus data ini?'); }</script>
</head>
<body>
<form id="form1" runat="server">
  <a href="RekeningDetil.aspx">Rekening (satu data)</a> | <a href="Anggaran.aspx">Anggaran (lookup grid)</a> | <a href="AnggaranTree.aspx">Anggaran (lookup tree)</a>
  <h3><asp:Label ID="ulbl_Title" runat="server" Text="Rekening" /></h3>
  <asp:Panel ID="upnl_filter" runat="server">
    <asp:GridView ID="ugrv_filter" runat="server" OnInit="ugrv_Init" AutoGenerateColumns="false" ShowHeader="false" />
  </asp:Panel>
  <asp:ImageButton ID="ubtn_Find" runat="server" AlternateText="Cari" OnClick="ubtn_Find_Click" />
  <asp:ImageButton ID="ubtn_Add" runat="server" AlternateText="Tambah" OnClick="ubtn_Add_Click" />
  <asp:ImageButton ID="ubtn_Export" runat="server" AlternateText="Export" OnClick="ubtn_Export_Click" />
  <asp:ImageButton ID="ubtn_Print" runat="server" AlternateText="Cetak" Visible="false" />
  <asp:ImageButton ID="ubtn_Back" runat="server" AlternateText="Kembali" Visible="false" />
  <p><asp:Label ID="ulbl_Message" runat="server" ForeColor="Maroon" /> <asp:HyperLink ID="uhl_Export" runat="server" Visible="false" Text="file CSV" /></p>
  <asp:GridView ID="ugrv_list" runat="server" OnInit="ugrv_Init" AutoGenerateColumns="false" AllowPaging="true" PageSize="5"
      OnRowCommand="ugrv_list_RowCommand" OnRowCreated="ugrv_list_RowCreated" OnPageIndexChanging="ugrv_list_PageIndexChanging"
      OnRowEditing="ugrv_list_RowEditing" OnRowUpdating="ugrv_list_RowUpdating" OnRowCancelingEdit="ugrv_list_RowCancelingEdit">
    <Columns>
      <asp:CommandField ShowEditButton="true" EditText="Ubah" UpdateText="Simpan" CancelText="Batal" />
      <asp:TemplateField><ItemTemplate>
        <asp:ImageButton ID="ubtn_Delete" runat="server" AlternateText="Hapus" OnClick="ubtn_Delete_Click" />
      </ItemTemplate></asp:TemplateField>
      <asp:ButtonField CommandName="AddChild" Text="Tambah Anak" />
      <asp:ButtonField CommandName="AddNode" Text="Tambah Saudara" />
      <asp:ButtonField CommandName="Print" Text="Ke Filter" />
    </Columns>
  </asp:GridView>
  <asp:Panel ID="upnl_form" runat="server" Visible="false" BorderStyle="Solid" BorderWidth="1">
    <h4><asp:Label ID="ulbl_Judul" runat="server" /></h4>
    <asp:GridView ID="ugrv_form" runat="server" OnInit="ugrv_Init" AutoGenerateColumns="false" ShowHeader="false" />
    <asp:ImageButton ID="ubtn_Save" runat="server" AlternateText="Simpan" OnClick="ubtn_Save_Click" />
    <asp:ImageButton ID="ubtn_Cancel" runat="server" AlternateText="Batal" CausesValidation="false" OnClick="ubtn_Cancel_Click" />
  </asp:Panel>
</form>
</body>
</html>
