using System;
using System.IO;
using System.Threading.Tasks;
using id.go.torlator.fenlerio.adminduk.Controllers;
using id.go.torlator.fenlerio.adminduk.Helper;
using MySql.Data.MySqlClient;

namespace adminduk.Tests
{
    /// <summary>
    /// Data for the screen tests: rows in the adminduk database and files where the REST stand-in
    /// reads them (pemohon/{id}/, lampiran/{id}/, sipdkt/{id}/ under ADMINDUK_FILES).
    /// </summary>
    public static class TestData
    {
        public static readonly string ConnectionString = Environment.GetEnvironmentVariable("ADMINDUK_DB")
            ?? "server=127.0.0.1;port=3306;database=adminduk;uid=adminduk;pwd=adminduk;SslMode=None;CharSet=utf8mb4";
        public static readonly string FilesFolder = Environment.GetEnvironmentVariable("ADMINDUK_FILES") ?? "/tmp/adminduk-files";

        /// <summary>A 1x1 PNG, used for photos and identity scans.</summary>
        public static readonly byte[] Png = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg==");
        public static readonly byte[] Pdf = System.Text.Encoding.ASCII.GetBytes("%PDF-1.4\n%%EOF\n");

        private static object Run(string sql, object[] args, bool scalar)
        {
            using (var conn = new MySqlConnection(ConnectionString))
            using (var cmd = new MySqlCommand(sql, conn))
            {
                conn.Open();
                // Values are passed as @p0, @p1, ...
                for (var i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
                return scalar ? cmd.ExecuteScalar() : cmd.ExecuteNonQuery();
            }
        }

        public static int Exec(string sql, params object[] args) => (int)Run(sql, args, false);

        public static T Scalar<T>(string sql, params object[] args)
        {
            var value = Run(sql, args, true);
            return value == null || value is DBNull ? default(T) : (T)Convert.ChangeType(value, typeof(T));
        }

        /// <summary>Signs in like Login does: ApiLogin (token) then GetUserInfo (Globals).</summary>
        public static bool SignIn(string login = "operator", string password = "operator123")
        {
            // Run off the test's synchronization context so the awaits inside cannot block on it
            return Task.Run(async () =>
            {
                var auth = new AuthController();
                if (!await auth.ApiLogin(login, password) || !await auth.GetUserInfo(login)) return false;
                Globals.UserLoginTime = DateTime.Now;
                return true;
            }).GetAwaiter().GetResult();
        }

        public static int Insert(string sql, params object[] args) =>
            Scalar<int>(sql + "; SELECT LAST_INSERT_ID();", args);

        private static void SaveFile(string folder, int id, string fileName, byte[] bytes)
        {
            var dir = Path.Combine(FilesFolder, folder, id.ToString());
            Directory.CreateDirectory(dir);
            File.WriteAllBytes(Path.Combine(dir, fileName), bytes);
        }

        /// <summary>An applicant with an identity scan (KTP, ktp.png) and a photo (foto.png).</summary>
        public static int NewPemohon(string nama = "Budi Santoso", string nik = "3273010101900001", string noTelp = "081234567890",
            string kelurahan = "Sukaluyu", string kecamatan = "Cibeunying Kaler")
        {
            var id = Insert("INSERT INTO pemohon (nik, nama, no_telp, email, rt, rw, kelurahan, kecamatan, foto) " +
                            "VALUES (@p0, @p1, @p2, 'pemohon@localhost', '001', '002', @p3, @p4, 'foto.png')",
                nik, nama, noTelp, kelurahan, kecamatan);
            Exec("INSERT INTO pemohon_files (pemohon_id, jenis, file_name, file_ext) VALUES (@p0, 'KTP', 'ktp.png', 'png')", id);
            SaveFile("pemohon", id, "ktp.png", Png);
            SaveFile("pemohon", id, "foto.png", Png);
            return id;
        }

        /// <summary>An incoming request (flg N unless given) with one attachment whose name holds "&amp;" and "+".</summary>
        public static int NewPengajuan(int idPemohon, int idLayanan = 1, string ket = "Permohonan baru",
            double? lat = null, double? lng = null, string flg = "N", DateTime? tglBuat = null)
        {
            var id = Insert("INSERT INTO pengajuan (pemohon_id, layanan_id, ket_pengajuan, lat, lng, flg, tgl_buat) " +
                            "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)",
                idPemohon, idLayanan, ket, lat, lng, flg, tglBuat ?? DateTime.Now);
            Exec("INSERT INTO pengajuan_files (pengajuan_id, file_name, file_ext) VALUES (@p0, 'KTP & KK+1.pdf', 'pdf')", id);
            SaveFile("lampiran", id, "KTP & KK+1.pdf", Pdf);
            return id;
        }

        /// <summary>An unread SiPDKT request with one attachment, surat.pdf.</summary>
        public static int NewSipdkt(int idPemohon, int idLayanan = 1, string ket = "Kolaborasi data kependudukan")
        {
            var id = Insert("INSERT INTO sipdkt (pemohon_id, layanan_id, ket_pengajuan) VALUES (@p0, @p1, @p2)",
                idPemohon, idLayanan, ket);
            Exec("INSERT INTO sipdkt_files (sipdkt_id, file_name, file_ext) VALUES (@p0, 'surat.pdf', 'pdf')", id);
            SaveFile("sipdkt", id, "surat.pdf", Pdf);
            return id;
        }

        /// <summary>An unread chat message sent by the applicant in a room (request id, 0 = general).</summary>
        public static int NewChatPemohon(int room, int idPemohon, string text) =>
            Insert("INSERT INTO chat (room, pemohon_id, pengirim_id, is_pemohon, pesan, flg_baca) VALUES (@p0, @p1, @p1, '1', @p2, 'N')",
                room, idPemohon, text);
    }
}
