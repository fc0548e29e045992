/*
 * Runs RekeningControl's statements against the test database. The tests cover a full insert,
 * view, load, update and delete cycle, label and resultClass handling, and the messages raised for
 * a missing statement and for a failing insert.
 */
using System;
using System.Collections;
using System.Linq;
using Example;
using TallaVel.Common.Base;
using Xunit;

namespace TallaVel.Common.UI.Tests
{
    public class DataControlTests : WebTest
    {
        [Fact]
        public void RowIsInsertedViewedLoadedUpdatedAndDeleted()
        {
            RekeningControl dc = new RekeningControl { Kode = "3", Nama = "Ekuitas", Saldo = 12.5m, Tanggal = new DateTime(2026, 1, 2), Jenis = "K" };
            Assert.Equal(1, dc.Insert(""));
            IList rows = dc.View("");
            RekeningControl row = Assert.IsType<RekeningControl>(rows[rows.Count - 1]);
            Assert.Equal(12.5m, row.Saldo);

            RekeningControl loaded = new RekeningControl { Kode = "3" };
            // Load returns the same instance it filled.
            Assert.Same(loaded, loaded.Load(""));
            Assert.Equal("Ekuitas", loaded.Nama);
            Assert.Equal(new DateTime(2026, 1, 2), loaded.Tanggal);

            loaded.Nama = "Modal";
            Assert.Equal(1, loaded.Update(""));
            loaded.Load();
            Assert.Equal("Modal", loaded.Nama);

            Assert.Equal(1, loaded.Delete(""));
            // After Delete, Load finds no row and returns null; the explicit label "Load" names
            // the same statement as the default.
            Assert.Null(loaded.Load("Load"));
        }

        [Fact]
        public void LabelNamesTheStatementAndResultClassFillsRows()
        {
            RekeningControl dc = new RekeningControl { Kode = "2.1" };
            // Rekening.Header marks the row with Type "H", which Load then reads back.
            Assert.Equal(1, dc.Update("Header"));
            Assert.Equal("H", ((RekeningControl)dc.Load("")).Type);
            // Rows come back as RekeningLookup, the statement's resultClass, rather than as
            // RekeningControl.
            IList lookup = dc.View("Rekening", "Lookup", dc);
            RekeningLookup first = Assert.IsType<RekeningLookup>(lookup[0]);
            Assert.Equal("1", first.Key);
            Assert.Equal("Aset", first.Nama);
            Assert.DoesNotContain(lookup.Cast<BaseParameter>(), p => p.Key == "1.1.01");
        }

        [Fact]
        public void MissingStatementAndFailingSqlComeBackWithTheirId()
        {
            RekeningControl dc = new RekeningControl { Kode = "1.1.01", Nama = "Dobel" };
            Exception missing = Assert.ThrowsAny<Exception>(() => dc.View("Nothing"));
            Assert.Contains("Rekening.Nothing", missing.Message);
            // Kode 1.1.01 already exists, as the form test shows, so the insert fails and its
            // message carries the statement id.
            Exception failing = Assert.ThrowsAny<Exception>(() => dc.Insert(""));
            Assert.Contains("Rekening.Insert", failing.Message);
        }
    }
}
