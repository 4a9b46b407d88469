/*
 * Signs an employee in with login and password, loads the employee data and then hides itself and
 * opens MainForm. The static _keluar flag is shared by every Login instance, so the exit paths in
 * FormClosing and FormClosed run only once for the whole program. Showing the window triggers an
 * update check.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using id.go.torlator.fenlerio.adminduk.Controllers;
using id.go.torlator.fenlerio.adminduk.Helper;
using id.go.torlator.fenlerio.adminduk.Helper.Interfaces;
using id.go.torlator.fenlerio.adminduk.Helper.UI.RJControls;

namespace id.go.torlator.fenlerio.adminduk.Views
{
    /// <summary>
    /// Sign-in of an employee. After sign-in the window only hides itself, so the first Login keeps
    /// the program's message loop alive; closing any Login ends the program.
    /// </summary>
    public sealed class Login : Form
    {
        private readonly AuthController _authController = new AuthController();
        private readonly InfoController _infoController = new InfoController();
        private readonly NotifHelper _notifHelper = new NotifHelper();
        /// <summary>
        /// Static so that a Login opened later sees an exit already started by another instance.
        /// </summary>
        private static bool _keluar;

        public Login()
        {
            InitializeComponent();
            BackColor = Globals.PrimaryBgColor;
            LabelVersi.Text = "Versi " + Assembly.GetExecutingAssembly().GetName().Version;
        }

        private async void Login_Shown(object sender, EventArgs e)
        {
            await _infoController.CekUpdate();
        }

        private async void ButtonLogin_Click(object sender, EventArgs e)
        {
            // Only the login is trimmed; the password is sent exactly as typed.
            var login = TextLogin.Texts.Trim();
            var password = TextPassword.Texts;
            if (login.Length == 0 || password.Length == 0)
            {
                _notifHelper.MsgBoxWarning("Login dan password harus diisi.");
                return;
            }

            using (new WaitCursor(this))
            {
                try
                {
                    // Disabled during the awaits so a second click cannot start another sign-in;
                    // finally enables it again on every path.
                    ButtonLogin.Enabled = false;

                    if (!await _authController.ApiLogin(login, password))
                    {
                        _notifHelper.MsgBoxWarning("Login gagal. Periksa login, password dan koneksi ke server.");
                        // Only the password is cleared after a failed sign-in, and the login
                        // stays.
                        TextPassword.Texts = "";
                        return;
                    }

                    // GetUserInfo warns by itself when the login has no employee data.
                    if (!await _authController.GetUserInfo(login))
                        return;

                    Globals.UserLoginTime = DateTime.Now;
                    DebugHelper.EventLog("LOGIN", "SUCCESS", $"[LOGIN] ID: #{Globals.UserId}, Nama: '{Globals.UserNamaLengkap}', Grup: '{Globals.UserGrup}'");

                    // Hide instead of Close, because Close would raise FormClosed with UserClosing
                    // and end the program.
                    Hide();
                    new MainForm().Show();
                }
                finally
                {
                    ButtonLogin.Enabled = true;
                }
            }
        }

        private void Login_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Application.Exit asks every open form, MainForm too, whose FormClosing then calls
            // Application.Exit again; under Mono that never ends. So the first Login asked turns
            // that round down and ends the program itself once MainForm has closed.
            if (e.CloseReason != CloseReason.ApplicationExitCall || _keluar)
                return;

            // On the first exit round the flag is set, the close is canceled and Application.Exit
            // is posted again; in that later round _keluar is true, so this Login closes normally.
            _keluar = true;
            e.Cancel = true;
            BeginInvoke(new Action(Application.Exit));
        }

        private void Login_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A Login closed by the user ends the program, also the one opened by a logout.
            if (e.CloseReason != CloseReason.UserClosing || _keluar)
                return;

            // Set before Exit so that the other Logins pass the ApplicationExitCall round without
            // canceling it.
            _keluar = true;
            Application.Exit();
        }

        #region Designer

        private Label LabelH1;
        private Label LabelKet;
        private Label LabelLogin;
        private RjTextBox TextLogin;
        private Label LabelPassword;
        private RjTextBox TextPassword;
        private RjButton ButtonLogin;
        private Label LabelVersi;

        private void InitializeComponent()
        {
            LabelH1 = new Label();
            LabelKet = new Label();
            LabelLogin = new Label();
            TextLogin = new RjTextBox();
            LabelPassword = new Label();
            TextPassword = new RjTextBox();
            ButtonLogin = new RjButton();
            LabelVersi = new Label();
            SuspendLayout();
            // 
            // LabelH1
            // 
            LabelH1.AutoSize = true;
            LabelH1.Font = new Font("Segoe UI", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            LabelH1.ForeColor = Color.DimGray;
            LabelH1.Location = new Point(15, 15);
            LabelH1.Name = "LabelH1";
            LabelH1.Text = "ADMINDUK";
            // 
            // LabelKet
            // 
            LabelKet.AutoSize = true;
            LabelKet.Font = new Font("Segoe UI", 9F);
            LabelKet.ForeColor = Color.Gray;
            LabelKet.Location = new Point(17, 47);
            LabelKet.Name = "LabelKet";
            LabelKet.Text = "Masuk dengan akun pegawai";
            // 
            // LabelLogin
            // 
            LabelLogin.AutoSize = true;
            LabelLogin.Font = new Font("Segoe UI", 9F);
            LabelLogin.Location = new Point(16, 85);
            LabelLogin.Name = "LabelLogin";
            LabelLogin.Text = "Login";
            // 
            // TextLogin
            // 
            TextLogin.BackColor = SystemColors.Window;
            TextLogin.BorderColor = Color.Silver;
            TextLogin.BorderFocusColor = Color.DarkOrange;
            TextLogin.BorderRadius = 5;
            TextLogin.BorderSize = 1;
            TextLogin.Font = new Font("Segoe UI", 10.5F);
            TextLogin.ForeColor = Color.FromArgb(64, 64, 64);
            TextLogin.Location = new Point(19, 103);
            TextLogin.Name = "TextLogin";
            TextLogin.Padding = new Padding(10, 7, 10, 7);
            TextLogin.PlaceholderColor = Color.DarkGray;
            TextLogin.PlaceholderText = "LOGIN";
            TextLogin.Size = new Size(300, 34);
            TextLogin.TabIndex = 0;
            // 
            // LabelPassword
            // 
            LabelPassword.AutoSize = true;
            LabelPassword.Font = new Font("Segoe UI", 9F);
            LabelPassword.Location = new Point(16, 147);
            LabelPassword.Name = "LabelPassword";
            LabelPassword.Text = "Password";
            // 
            // TextPassword
            // 
            TextPassword.BackColor = SystemColors.Window;
            TextPassword.BorderColor = Color.Silver;
            TextPassword.BorderFocusColor = Color.DarkOrange;
            TextPassword.BorderRadius = 5;
            TextPassword.BorderSize = 1;
            TextPassword.Font = new Font("Segoe UI", 10.5F);
            TextPassword.ForeColor = Color.FromArgb(64, 64, 64);
            TextPassword.Location = new Point(19, 165);
            TextPassword.Name = "TextPassword";
            TextPassword.Padding = new Padding(10, 7, 10, 7);
            TextPassword.PasswordChar = true;
            TextPassword.PlaceholderColor = Color.DarkGray;
            TextPassword.PlaceholderText = "PASSWORD";
            TextPassword.Size = new Size(300, 34);
            TextPassword.TabIndex = 1;
            // 
            // ButtonLogin
            // 
            ButtonLogin.BackColor = Color.SeaGreen;
            ButtonLogin.BackgroundColor = Color.SeaGreen;
            ButtonLogin.BorderRadius = 5;
            ButtonLogin.BorderSize = 0;
            ButtonLogin.FlatAppearance.BorderSize = 0;
            ButtonLogin.FlatStyle = FlatStyle.Flat;
            ButtonLogin.Font = new Font("Segoe UI Semibold", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            ButtonLogin.ForeColor = Color.White;
            ButtonLogin.Location = new Point(19, 219);
            ButtonLogin.Name = "ButtonLogin";
            ButtonLogin.Size = new Size(300, 36);
            ButtonLogin.TabIndex = 2;
            ButtonLogin.Text = "MASUK";
            ButtonLogin.TextColor = Color.White;
            ButtonLogin.Click += ButtonLogin_Click;
            // 
            // LabelVersi
            // 
            LabelVersi.AutoSize = true;
            LabelVersi.Font = new Font("Segoe UI", 8.25F);
            LabelVersi.ForeColor = Color.Gray;
            LabelVersi.Location = new Point(16, 268);
            LabelVersi.Name = "LabelVersi";
            // 
            // Login
            // 
            AcceptButton = ButtonLogin;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(338, 294);
            Controls.Add(LabelH1);
            Controls.Add(LabelKet);
            Controls.Add(LabelLogin);
            Controls.Add(TextLogin);
            Controls.Add(LabelPassword);
            Controls.Add(TextPassword);
            Controls.Add(ButtonLogin);
            Controls.Add(LabelVersi);
            Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Login";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Login - Adminduk";
            FormClosing += Login_FormClosing;
            FormClosed += Login_FormClosed;
            Shown += Login_Shown;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
