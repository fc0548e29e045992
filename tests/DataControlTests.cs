using System;
using System.Collections;
using System.Linq;
using TallaVel.Common.Base;
using TallaVel.Common.UI;
using Xunit;

namespace TallaVel.Common.UI.Tests
{
    public class DataControlTests
    {
        [Fact]
        public void RowIsInsertedViewedLoadedUpdatedAndDeleted()
        {
            AkunControl dc = new AkunControl { Kode = "DL1", Nama = "Kas", Saldo = 12.5m, Tanggal = new DateTime(2026, 1, 2), Aktif = true, Jenis = "K" };
            Assert.Equal(1, dc.Insert(""));
            IList rows = dc.View("");
            AkunControl row = Assert.IsType<AkunControl>(rows[rows.Count - 1]);
            Assert.Equal(12.5m, row.Saldo);

            AkunControl loaded = new AkunControl { Kode = "DL1" };
            Assert.Same(loaded, loaded.Load(""));
            Assert.Equal("Kas", loaded.Nama);
            Assert.Equal(new DateTime(2026, 1, 2), loaded.Tanggal);

            loaded.Nama = "Kas Besar";
            Assert.Equal(1, loaded.Update(""));
            loaded.Load();
            Assert.Equal("Kas Besar", loaded.Nama);

            Assert.Equal(1, loaded.Delete(""));
            Assert.Null(loaded.Load("Load"));
        }

        [Fact]
        public void LabelNamesTheStatementAndResultClassFillsRows()
        {
            AkunControl dc = new AkunControl { Kode = "DL2", Nama = "Bank", Jenis = "Z" };
            dc.Insert("");
            try
            {
                IList byJenis = dc.View("ByJenis");
                Assert.Equal("DL2", ((AkunControl)Assert.Single(byJenis)).Kode);
                IList lookup = dc.View("Akun", "Lookup", dc);
                Assert.Contains(lookup.Cast<BaseParameter>(), p => p.Key == "DL2");
            }
            finally
            {
                dc.Delete("");
            }
        }

        [Fact]
        public void MissingStatementAndFailingSqlComeBackWithTheirId()
        {
            AkunControl dc = new AkunControl();
            Exception missing = Assert.ThrowsAny<Exception>(() => dc.View("Nothing"));
            Assert.Contains("Akun.Nothing", missing.Message);
            Exception failing = Assert.ThrowsAny<Exception>(() => dc.View("Broken"));
            Assert.Contains("Akun.Broken", failing.Message);
        }
    }
}
