using System;
using TallaVel.Common.Base;
using TallaVel.Common.UI;

namespace TallaVel.Common.UI.Tests
{
    public class AkunControl : BaseDataControlUI
    {
        public static ViewListProperties Properties = new ViewListProperties();

        public string Kode { get; set; }
        public string Nama { get; set; }
        public decimal Saldo { get; set; }
        public DateTime Tanggal { get; set; }
        public bool Aktif { get; set; }
        public string Jenis { get; set; }
        public string Type { get; set; }

        public override IProperties GetProperties()
        {
            return Properties;
        }
    }
}
