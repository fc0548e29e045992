<%@ Page Language="C#" Inherits="Example.AnggaranFormPage" %>
<%@ Register TagPrefix="eWorld" Namespace="eWorld.UI.Compatibility" Assembly="eWorld.UI" %>
<html>
<head runat="server"><title>Anggaran</title></head>
<body>
<form id="form1" runat="server">
  <h3><asp:Label ID="ulbl_Title" runat="server" /></h3>
  <asp:Panel ID="upnl_Loaded" runat="server">
    <table>
      <tr><td>Rekening</td><td><asp:TextBox ID="utxt_KodeRekening" runat="server" /> <asp:Label ID="ulbl_NamaRekening" runat="server" /></td></tr>
      <tr><td>Nilai</td><td><eWorld:NumericBox ID="unum_Nilai" runat="server" /></td></tr>
      <tr><td>Keterangan</td><td><asp:TextBox ID="utxt_Keterangan" runat="server" Width="300" /></td></tr>
    </table>
  </asp:Panel>
  <asp:ImageButton ID="ubtn_Save" runat="server" AlternateText="Simpan" OnClick="ubtn_Save_Click" />
  <asp:ImageButton ID="ubtn_Back" runat="server" AlternateText="Kembali" OnClick="ubtn_Back_Click" />
</form>
</body>
</html>
