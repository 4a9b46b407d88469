/*
 * Provides the Ui harness that every form test uses, plus the login tests. Ui.Run runs a body on a
 * new STA thread with its own SynchronizationContext, whose Post only queues work. Pump drains
 * that queue between Application.DoEvents calls until a condition holds or time runs out, so
 * awaited continuations only run while a test pumps. Call and Get reach private members by
 * reflection. SaatTampil acts on a dialog from inside its modal loop. The login tests type into
 * the form, click, and pump until a message appears or the form hides.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using id.go.torlator.fenlerio.adminduk.Helper;
using id.go.torlator.fenlerio.adminduk.Helper.UI.RJControls;
using id.go.torlator.fenlerio.adminduk.Views;
using Xunit;

namespace adminduk.Tests
{
    /// <summary>
    /// Runs form code on its own STA thread (DISPLAY must be set); what the awaits post runs while Pump waits.
    /// </summary>
    internal static class Ui
    {
        /// <summary>
        /// Post queues the callback instead of running it. Send is not overridden, so it still runs
        /// synchronously on the caller.
        /// </summary>
        private sealed class Context : SynchronizationContext
        {
            public readonly ConcurrentQueue<Action> Queue = new ConcurrentQueue<Action>();
            public override void Post(SendOrPostCallback d, object state) => Queue.Enqueue(() => d(state));
        }

        /// <summary>
        /// Each Run thread gets its own context. Pump on any other thread finds null and throws as
        /// soon as its condition is not already met.
        /// </summary>
        [ThreadStatic] private static Context _context;

        public static void Run(Action body)
        {
            // An exception from the body is captured and rethrown on the test thread with its
            // original stack trace, so xUnit reports assertion failures made on the STA thread.
            Exception error = null;
            var thread = new Thread(() =>
            {
                // Mono's own context posts to the first UI thread only, so each thread keeps this one.
                WindowsFormsSynchronizationContext.AutoInstall = false;
                _context = new Context();
                SynchronizationContext.SetSynchronizationContext(_context);
                try { body(); }
                catch (Exception e) { error = e; }
            });
            // Windows Forms controls expect a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // The test thread blocks with no timeout until the body finishes.
            thread.Join();
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>
        /// The condition is checked before each round, and the method returns silently on timeout,
        /// so callers assert afterwards. With timeoutMs 1000, that is about a hundred rounds of 10
        /// ms sleeps plus event work.
        /// </summary>
        public static void Pump(Func<bool> until, int timeoutMs = 20000)
        {
            var watch = Stopwatch.StartNew();
            while (!until() && watch.ElapsedMilliseconds < timeoutMs)
            {
                Application.DoEvents();
                while (_context.Queue.TryDequeue(out var action)) action();
                Thread.Sleep(10);
            }
        }

        public static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);

        public static T Get<T>(object target, string field) =>
            (T) target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);

        /// <summary>
        /// Only forms that are currently open are listed, so a closed or disposed dialog drops out.
        /// </summary>
        public static T[] Open<T>() where T : Form => Application.OpenForms.OfType<T>().ToArray();

        /// <summary>Acts on the dialog of type T once a modal loop shows it.</summary>
        public static void SaatTampil<T>(Action<T> act) where T : Form
        {
            // This WinForms timer ticks on the message loop, so it also fires inside a modal loop
            // that the calling code is blocked in.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var dlg = Open<T>().FirstOrDefault(f => f.Visible);
                if (dlg == null) return;
                // The timer is disposed before act so it fires once, even if act pumps messages.
                timer.Dispose();
                act(dlg);
            };
            timer.Start();
        }
    }

    [Collection("UI")]
    public class LoginTests
    {
        private static void Masuk(Login form, string login, string password)
        {
            // Answer and LastMessage are reset before typing, so the wait below reacts only to
            // this attempt.
            NotifHelper.Answer = DialogResult.OK;
            NotifHelper.LastMessage = null;
            Ui.Get<RjTextBox>(form, "TextLogin").Texts = login;
            Ui.Get<RjTextBox>(form, "TextPassword").Texts = password;
            Ui.Call(form, "ButtonLogin_Click", form, EventArgs.Empty);
            // The attempt ends either with a warning or with the login form hidden after a
            // successful sign-in.
            Ui.Pump(() => NotifHelper.LastMessage != null || !form.Visible);
        }

        [Theory]
        [InlineData("", "operator123", "Login dan password harus diisi.")]
        [InlineData("operator", "salah", "Login gagal. Periksa login, password dan koneksi ke server.")]
        public void SignIn_IsRefused(string login, string password, string warning) => Ui.Run(() =>
        {
            using (var form = new Login())
            {
                form.Show();
                Masuk(form, login, password);

                Assert.Equal(warning, NotifHelper.LastMessage);
                Assert.True(form.Visible);
                // A refused login must not open a MainForm.
                Assert.Empty(Ui.Open<MainForm>());
            }
        });

        [Fact]
        public void SignIn_OpensMainFormWithEmployeeName() => Ui.Run(() =>
        {
            var nama = TestData.Scalar<string>("SELECT nama_lengkap FROM pegawai WHERE login = 'operator'");
            using (var form = new Login())
            {
                form.Show();
                Masuk(form, "operator", "operator123");
                Ui.Pump(() => Ui.Open<MainForm>().Any());

                var main = Ui.Open<MainForm>().Single();
                Assert.Null(NotifHelper.LastMessage);
                Assert.False(form.Visible);
                // The main form shows the employee's full name in upper case, and the operator
                // account belongs to group "5".
                Assert.Equal(nama.ToUpper(), Ui.Get<Label>(main, "LabelNamaUser").Text);
                Assert.Equal("5", Globals.UserGrup);
                main.Dispose();
            }
        });

        [Fact]
        public void UpdateCheck_WarnsOnlyForAnotherVersion() => Ui.Run(() =>
        {
            // TBTXT1 is cleared each time, so the update row holds only the version being tested.
            const string sql = "UPDATE mstbl SET TBTXT0 = @p0, TBTXT1 = '' WHERE TBCOD = 'APP' AND TBKEY = 'UPDATE'";
            // The running assembly's version is what the check compares against; storing it must
            // produce no warning.
            var versi = typeof(Login).Assembly.GetName().Version.ToString();
            NotifHelper.Answer = DialogResult.OK;
            try
            {
                foreach (var stored in new[] { versi, "9.9.9.9" })
                {
                    TestData.Exec(sql, stored);
                    NotifHelper.LastMessage = null;
                    using (var form = new Login())
                    {
                        Ui.Call(form, "Login_Shown", form, EventArgs.Empty);
                        // A short one-second wait: with a matching version no message is expected,
                        // so Pump simply runs out.
                        Ui.Pump(() => NotifHelper.LastMessage != null, 1000);
                    }

                    if (stored == versi)
                        Assert.Null(NotifHelper.LastMessage);
                    else
                        Assert.StartsWith("Update aplikasi versi '9.9.9.9' telah tersedia.", NotifHelper.LastMessage);
                }
            }
            finally
            {
                // The stored version is reset to the running one, even if an assertion failed.
                TestData.Exec(sql, versi);
            }
        });
    }
}
