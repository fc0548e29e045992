/*
 * Holds a configuration record of agency name, expiry duration, init key, init password and logo
 * image. It is persisted with BinaryFormatter through custom ISerializable keys. ReadObject loads
 * a file into the current instance, and SaveObject writes it back. SaveLog writes the logo to disk
 * as a GIF and fills two session entries: one from UtilityUI.GetPwdDb and one built from a prefix
 * chosen by Initkey plus the machine's CPU ID.
 */
using System;
using System.Configuration;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing;
using System.Drawing.Imaging;
using eWorld.UI;
using TallaVel.Common.Lib;

namespace TallaVel.Common.UI
{
    [Serializable()]
    public class SoftwareBit2 : ISerializable
    {
        /// <summary>
        /// Each key is UtilityUI.GetMD5HexString of a fixed seed with length argument 16, computed
        /// once at type initialization. SaveLog compares against the same hashes recomputed inline,
        /// plus three seeds that have no field here.
        /// </summary>
        public static string INITKEYAKB = UtilityUI.GetMD5HexString("Modul AKB19202122", 16);
        public static string INITKEYJKN = UtilityUI.GetMD5HexString("V@Lid JKN19272829", 16);
        public static string INITKEYMP = UtilityUI.GetMD5HexString("V@Lid MP19282930", 16);
        public static string INITKEYSKL = UtilityUI.GetMD5HexString("V@Lid eKskul19313233", 16);
        public static string INITKEYINV = UtilityUI.GetMD5HexString("V@Lid INV19222324", 16);
        public static string INITKEYBLUD = UtilityUI.GetMD5HexString("V@Lid BLUD19262728", 16);
        public static string INITKEYHBS = UtilityUI.GetMD5HexString("V@Lid HBS19293031", 16);
        public static string INITKEYDESA = UtilityUI.GetMD5HexString("V@Lid Desaku19303132", 16);
        public static string INITKEYNSTR = UtilityUI.GetMD5HexString("V@Lid NSTR19343536", 16);
        public static string INITKEYRS = UtilityUI.GetMD5HexString("V@Lid RS19353637", 16);
        public static string INITKEYASET = UtilityUI.GetMD5HexString("V@Lid ASET19212223", 16);
        public static string INITKEYGAJI = UtilityUI.GetMD5HexString("V@Lid GAJI19232425", 16);
        public static string INITKEYRKBU = UtilityUI.GetMD5HexString("V@Lid RKBU19353637", 16);

        private System.Drawing.Image _Logo;
        private string _NamaPemda;
        private string _ExpiredDuration;
        private string _Initkey;
        private string _Initpwd;

        public SoftwareBit2()
        {
        }

        /// <summary>
        /// Deserialization constructor. The keys "P1" to "P4" and "A1" must match GetObjectData;
        /// renaming either side makes existing files unreadable.
        /// </summary>
        public SoftwareBit2(SerializationInfo info, StreamingContext ctxt)
        {
            NamaPemda = (String)info.GetValue("P1", typeof(String));
            ExpiredDuration = (String)info.GetValue("P2", typeof(String));
            Initkey = (String)info.GetValue("P3", typeof(String));
            Initpwd = (String)info.GetValue("P4", typeof(String));
            Logo = (System.Drawing.Image)info.GetValue("A1", typeof(System.Drawing.Image));
        }

        /// <summary>
        /// Each value is written under a short key rather than its property name; the Logo is
        /// stored as a System.Drawing.Image object.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            info.AddValue("P1", NamaPemda);
            info.AddValue("P2", ExpiredDuration);
            info.AddValue("P3", Initkey);
            info.AddValue("P4", Initpwd);
            info.AddValue("A1", Logo);
        }
        #region Getter Setter
        public System.Drawing.Image Logo
        {
            get { return _Logo; }
            set { _Logo = value; }
        }
        public string NamaPemda
        {
            get { return _NamaPemda; }
            set { _NamaPemda = value; }
        }

        public string ExpiredDuration
        {
            get { return _ExpiredDuration; }
            set { _ExpiredDuration = value; }
        }

        public string Initkey
        {
            get { return _Initkey; }
            set { _Initkey = value; }
        }

        public string Initpwd
        {
            get { return _Initpwd; }
            set { _Initpwd = value; }
        }

        #endregion
        #region Logika Serialisasi
        /// <summary>
        /// Deserializes into a temporary object and copies its fields, because an instance cannot
        /// replace itself. FileMode.Open throws if the file does not exist.
        /// </summary>
        public void ReadObject(string fname)
        {
            Stream openFileStream = File.Open(fname, FileMode.Open);
            BinaryFormatter deserializer = new BinaryFormatter();
            SoftwareBit2 obj = (SoftwareBit2)deserializer.Deserialize(openFileStream);
            openFileStream.Close();
            NamaPemda = obj.NamaPemda;
            ExpiredDuration = obj.ExpiredDuration;
            Initkey = obj.Initkey;
            Initpwd = obj.Initpwd;
            Logo = obj.Logo;
        }

        /// <summary>
        /// FileMode.Create overwrites any existing file. Every failure is swallowed, so the caller
        /// cannot tell whether the write happened.
        /// </summary>
        public void SaveObject(string fname)
        {
            try
            {
                Stream SaveFileStream = File.Open(fname, FileMode.Create);
                BinaryFormatter serializer = new BinaryFormatter();
                serializer.Serialize(SaveFileStream, this);
                SaveFileStream.Close();
            }
            catch (Exception)
            { }
        }
        #endregion
        /// <summary>
        /// Stores the logo as a GIF at fname, then fills the session entries. Any failure in that
        /// part, such as a null Logo, clears only the password entry and throws the configuration
        /// error. The user entry is left unchanged.
        /// </summary>
        public void SaveLog(string fname)
        {
            try
            {
                File.Delete(fname);
                Logo.Save(fname, ImageFormat.Gif);
                string CPU = UtilityUI.GetCPUID();
                System.Web.HttpContext.Current.Session["p@$$w0rd"] = UtilityUI.GetPwdDb(Initkey, CPU);
                // Initkey is compared against each hashed seed in order, and the first match
                // chooses the prefix. For example, a key equal to INITKEYJKN yields "JKN" plus the
                // CPU ID. If nothing matches, the user entry is not set.
                if (Initkey == UtilityUI.GetMD5HexString("Modul AKB19202122", 16))
                    System.Web.HttpContext.Current.Session["u53r1d"] = "v2sipkd" + CPU;
                else if (Initkey == UtilityUI.GetMD5HexString("V@Lid JKN19272829", 16))
                    System.Web.HttpContext.Current.Session["u53r1d"] = "JKN" + CPU;
                else if (Initkey == UtilityUI.GetMD5HexString("V@Lid MP19282930", 16))
                    System.Web.HttpContext.Current.Session["u53r1d"] = "MP" + CPU;
                else if (Initkey == UtilityUI.GetMD5HexString("SIE19323334", 16))
                    System.Web.HttpContext.Current.Session["u53r1d"] = "sipkdsie" + CPU;
                else if (Initkey == UtilityUI.GetMD5HexString("SIKD19333435", 16))
                    System.Web.HttpContext.Current.Session["u53r1d"] = "sipkdsikd" + CPU;
                else if (Initkey == UtilityUI.GetMD5HexString("SILEDA19020482", 16))
                    System.Web.HttpContext.Current.Session["u53r1d"] = "sileda" + CPU;
                else if (Initkey == UtilityUI.GetMD5HexString("V@Lid eKskul19313233", 16))
                    System.Web.HttpContext.Current.Session["u53r1d"] = "eKskul" + CPU;
                else if (Initkey == UtilityUI.GetMD5HexString("V@Lid INV19222324", 16))
                    System.Web.HttpContext.Current.Session["u53r1d"] = "INV" + CPU;
                else if (Initkey == UtilityUI.GetMD5HexString("V@Lid BLUD19262728", 16))
                    System.Web.HttpContext.Current.Session["u53r1d"] = "blud" + CPU;
                else if (Initkey == UtilityUI.GetMD5HexString("V@Lid HBS19293031", 16))
                    System.Web.HttpContext.Current.Session["u53r1d"] = "hbs" + CPU;
                else if (Initkey == UtilityUI.GetMD5HexString("V@Lid Desaku19303132", 16))
                    System.Web.HttpContext.Current.Session["u53r1d"] = "desaku" + CPU;
                else if (Initkey == UtilityUI.GetMD5HexString("V@Lid NSTR19343536", 16))
                    System.Web.HttpContext.Current.Session["u53r1d"] = "v2nstr" + CPU;
                else if (Initkey == UtilityUI.GetMD5HexString("V@Lid RS19353637", 16))
                    System.Web.HttpContext.Current.Session["u53r1d"] = "rs" + CPU;
                else if (Initkey == UtilityUI.GetMD5HexString("V@Lid ASET19212223", 16))
                    System.Web.HttpContext.Current.Session["u53r1d"] = "aset" + CPU;
                else if (Initkey == UtilityUI.GetMD5HexString("V@Lid GAJI19232425", 16))
                    System.Web.HttpContext.Current.Session["u53r1d"] = "gaji" + CPU;
                else if (Initkey == UtilityUI.GetMD5HexString("V@Lid RKBU19353637", 16))
                    System.Web.HttpContext.Current.Session["u53r1d"] = "rkbu" + CPU;
                try
                {
                    // When the Signature app setting equals this fixed value, both session entries
                    // are replaced by strUser and strPwd from app settings. Errors here are
                    // ignored.
                    if ("SAMPLEAGENCY" == System.Configuration.ConfigurationManager.AppSettings["Signature"])
                    {
                        System.Web.HttpContext.Current.Session["u53r1d"] = System.Configuration.ConfigurationManager.AppSettings["strUser"];
                        System.Web.HttpContext.Current.Session["p@$$w0rd"] = System.Configuration.ConfigurationManager.AppSettings["strPwd"];
                    }

                }
                catch (Exception)
                { }
            }
            catch (Exception)
            {
                System.Web.HttpContext.Current.Session["p@$$w0rd"] = null;
                throw (new Exception("Konfigurasi error. Cek konfigurasi access security dari file image!"));
            }
        }

        public void LoadLog(string fname)
        {
        }

    }
}
