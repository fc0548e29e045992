using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using TallaVel.Common.Lib;
using TallaVel.Common.UI;

namespace Example
{
    //Halaman list di atas BaseViewListTreeLookup: Tambah membuka pohon rekening, Simpan menambah node yang dicentang;
    //baris yang dipilih diubah di form (EntryStyle Form).
    public class AnggaranTreePage : AnggaranPage
    {
        public TreeView utrv_Lookup;

        protected override BaseViewList CreateBasePage()
        {
            BaseViewList page = new BaseViewListTreeLookup();
            page.dc = new AnggaranControl((int)(EntryStyle.TreeConstant | EntryStyle.Form));
            return page;
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            ((BaseViewListTreeLookup)basePage).Tree = utrv_Lookup;
        }

        //pohon diisi setelah modal dibuka.
        public void ubtn_AddTree_Click(object sender, ImageClickEventArgs e)
        {
            ubtn_Add_Click(sender, e);
            ubtn_FindLookup_Click(sender, e);
        }
    }
}
