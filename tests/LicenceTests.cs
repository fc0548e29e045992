/*
 * Saves a licence object to a file, reads it back and checks that every field and the logo
 * survive. It also checks what SaveLog writes to disk and to the session, including the failure
 * path, which clears the stored password.
 */
using System;
using System.Drawing;
using System.IO;
using Xunit;

namespace TallaVel.Common.UI.Tests
{
    public class LicenceTests : WebTest
    {
        /// <summary>
        /// Both files live in the test application folder that WebTest creates in its static
        /// constructor.
        /// </summary>
        private static readonly string File1 = Path.Combine(AppPath, "log.sbt");
        private static readonly string Gif = Path.Combine(AppPath, "logo.gif");

        [Fact]
        public void SaveObjectThenReadObjectKeepsEveryFieldAndTheLogo()
        {
            Bitmap logo = new Bitmap(4, 3);
            logo.SetPixel(1, 2, Color.Red);
            // A 4x3 bitmap with one red pixel at (1,2) lets the read-back check both the size and
            // the pixel content, not just that some image came back.
            new SoftwareBit2 { NamaPemda = "Kab. Contoh", ExpiredDuration = "360", Initkey = "k", Initpwd = "p", Logo = logo }.SaveObject(File1);
            SoftwareBit2 read = new SoftwareBit2();
            read.ReadObject(File1);
            Assert.Equal(new[] { "Kab. Contoh", "360", "k", "p" }, new[] { read.NamaPemda, read.ExpiredDuration, read.Initkey, read.Initpwd });
            Assert.Equal(new Size(4, 3), read.Logo.Size);
            Assert.Equal(Color.Red.ToArgb(), ((Bitmap)read.Logo).GetPixel(1, 2).ToArgb());
        }

        [Fact]
        public void SaveLogWritesTheLogoAsGifAndPutsTheDerivedUserAndPasswordInTheSession()
        {
            new SoftwareBit2 { Initkey = SoftwareBit2.INITKEYJKN, Logo = new Bitmap(2, 2) }.SaveLog(Gif);
            // GIF files begin with the ASCII bytes GIF8, so reading the first four bytes checks
            // the format without decoding the image.
            Assert.Equal("GIF8", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(Gif), 0, 4));
            string cpu = UtilityUI.GetCPUID();
            Assert.NotEqual("", cpu);
            Assert.Equal("JKN" + cpu, Session["u53r1d"]);
            Assert.Equal(UtilityUI.GetPwdDb(SoftwareBit2.INITKEYJKN, cpu), Session["p@$$w0rd"]);
        }

        [Fact]
        public void SaveLogWithoutAReadableLogoFailsWithTheConfigurationMessage()
        {
            // The password key is set beforehand so the last assertion shows that the failing
            // SaveLog cleared it, not merely that it was never set.
            Session["p@$$w0rd"] = "lama";
            Exception ex = Assert.ThrowsAny<Exception>(() => new SoftwareBit2 { Initkey = "k" }.SaveLog(Gif));
            Assert.Equal("Konfigurasi error. Cek konfigurasi access security dari file image!", ex.Message);
            Assert.Null(Session["p@$$w0rd"]);
        }
    }
}
