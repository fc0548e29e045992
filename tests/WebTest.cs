/*
 * Base class of the page tests: it hosts the web runtime in a temporary application folder, resets
 * the example database, and gives each test its own session and requests. The static constructor
 * runs once to set up the folder and the AppDomain data the runtime reads; the instance
 * constructor runs for each test. Post builds each request from posted values and rebinds the
 * current page to it, Open and Postback are built on Post, and Dispose clears HttpContext.Current.
 */
using System;
using System.Collections;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;
using System.Web.UI;
using Npgsql;
using TallaVel.Common.Base;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TallaVel.Common.UI.Tests
{
    //Tiap test: database contoh dimuat ulang, session baru seperti Global.asax, lalu request demi request.
    public abstract class WebTest : IDisposable
    {
        public static readonly string AppPath = Path.Combine(Path.GetTempPath(), "tallavel-test-app");
        /// <summary>
        /// One session container lives for the whole test, so values survive across the Post calls
        /// that each build a new context.
        /// </summary>
        private HttpSessionStateContainer _Container;
        protected Page CurrentPage;

        static WebTest()
        {
            //setelah HttpRuntime hidup, konfigurasi dibaca dari Web.config aplikasi: salinan konfigurasi test.
            Directory.CreateDirectory(Path.Combine(AppPath, "Temp"));
            // Copying the test's configuration file to Web.config makes the application-level
            // configuration the test settings.
            File.Copy(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile, Path.Combine(AppPath, "Web.config"), true);
            AppDomain.CurrentDomain.SetData(".appPath", AppPath + "/");
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            AppDomain.CurrentDomain.SetData(".:!MonoAspNetHostedApp!:.", "yes");
        }

        protected WebTest()
        {
            // The schema path is relative to the test binary folder, four levels up.
            string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../example/schema.sql"));
            using (NpgsqlConnection conn = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["TallaVel"].ConnectionString))
            {
                conn.Open();
                // Dropping the public schema with cascade removes every table before the example
                // schema script is run again.
                new NpgsqlCommand("drop schema public cascade; create schema public; " + schema, conn).ExecuteNonQuery();
            }
            _Container = new HttpSessionStateContainer("test", new SessionStateItemCollection(), new HttpStaticObjectsCollection(),
                20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false);
            // A first request is needed so that Session has a context before the two values below
            // are stored.
            Post();
            Session["Timer"] = new ArrayList();
            Session[ConstantApp.SESSION_ERROR_CLASS] = new Example.RekeningControl();
        }

        //request baru dengan nilai yang diposting: pasangan kontrol (atau nama), nilai.
        protected HttpContext Post(params object[] values)
        {
            StringBuilder query = new StringBuilder();
            // Arguments come in pairs of a control or a name followed by a string value; a control
            // is posted under its UniqueID.
            for (int i = 0; i < values.Length; i += 2)
            {
                string name = values[i] is Control ? ((Control)values[i]).UniqueID : (string)values[i];
                query.Append(HttpUtility.UrlEncode(name) + "=" + HttpUtility.UrlEncode((string)values[i + 1]) + "&");
            }
            HttpContext context = new HttpContext(new TestRequest(query.ToString()));
            SessionStateUtility.AddHttpSessionStateToContext(context, _Container);
            // The page is pushed as the handler and given this request's response through
            // non-public members, so its handlers work against the new request.
            context.Handler = CurrentPage;
            if (CurrentPage != null)
            {
                typeof(HttpContext).GetMethod("PushHandler", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(context, new object[] { CurrentPage });
                typeof(Page).GetField("_response", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(CurrentPage, context.Response);
            }
            HttpContext.Current = context;
            return context;
        }

        protected T Open<T>(T page) where T : Example.RekeningPage
        {
            // CurrentPage is set before Post so that the first request is already bound to the
            // page that Build then initializes.
            CurrentPage = page;
            Post();
            return Pages.Build(page);
        }

        //yang dilakukan Page_Load halaman contoh pada postback.
        protected void Postback(Example.RekeningPage page, params object[] values)
        {
            Post(values);
            // Only the filter grid is redrawn from the posted values.
            page.basePage.RequestDrawForm(page.ugrv_filter);
        }

        protected HttpSessionState Session
        {
            get { return HttpContext.Current.Session; }
        }

        public void Dispose()
        {
            HttpContext.Current = null;
        }

        //request halaman di bawah folder aplikasi test; path virtual dipetakan ke AppPath.
        private class TestRequest : SimpleWorkerRequest
        {
            public TestRequest(string query) : base("/", AppPath, "pages/page.aspx", query, new StringWriter())
            {
            }

            public override string GetFilePath()
            {
                return "/pages/page.aspx";
            }

            public override string MapPath(string path)
            {
                // A virtual path such as /Temp/a.csv maps to AppPath/Temp/a.csv once the leading
                // slash is trimmed.
                return Path.Combine(AppPath, path.TrimStart('/'));
            }
        }
    }
}
