<%@ Page Language="C#" Inherits="Example.RekeningDetilPage" %>
<html>
<head runat="server"><title>Rekening</title>
<script type="text/javascript">function confirmHapus() { return confirm('Hapus data ini?'); }</script>
</head>
<body>
<form id="form1" runat="server">
  <a href="Rekening.aspx">Rekening (list)</a>
  <h3><asp:Label ID="ulbl_Title" runat="server" /></h3>
  <asp:Panel ID="upnl_filter" runat="server">
    <asp:GridView ID="ugrv_filter" runat="server" OnInit="ugrv_Init" AutoGenerateColumns="false" ShowHeader="false" />
  </asp:Panel>
  <asp:ImageButton ID="ubtn_Add0" runat="server" AlternateText="Tambah" OnClick="ubtn_Mode_Click" />
  <asp:ImageButton ID="ubtn_Edit0" runat="server" AlternateText="Ubah" OnClick="ubtn_Mode_Click" />
  <asp:ImageButton ID="ubtn_Save" runat="server" AlternateText="Simpan" OnClick="ubtn_Save_Click" />
  <asp:ImageButton ID="ubtn_Delete" runat="server" AlternateText="Hapus" OnClientClick="return confirmHapus();" OnClick="ubtn_Delete_Click" />
  <asp:ImageButton ID="ubtn_Back0" runat="server" AlternateText="Baru" CausesValidation="false" OnClick="ubtn_Mode_Click" />
  <asp:ImageButton ID="ubtn_Find" runat="server" /><asp:ImageButton ID="ubtn_Add" runat="server" />
  <asp:ImageButton ID="ubtn_Print" runat="server" /><asp:ImageButton ID="ubtn_Back" runat="server" />
  <p><asp:Label ID="ulbl_Message" runat="server" ForeColor="Maroon" /></p>
  <%-- BindList tetap mengisi list; mode 31 hanya menampilkan satu rekening. --%>
  <asp:GridView ID="ugrv_list" runat="server" OnInit="ugrv_Init" AutoGenerateColumns="false" Visible="false" />
</form>
</body>
</html>
