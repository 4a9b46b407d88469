// Stand-in for the office's REST server (https://{mstbl API/MAIN}/api) that the adminduk client calls:
// sign-in, chat, identity files and photos, request processing and SiPDKT files, over the same MariaDB
// and a files folder. Sign-in is a plain stand-in: login and password checked against the pegawai table,
// a random token kept in memory and required as "Authorization: Bearer" by every other endpoint.
// Files folder layout: pemohon/{pemohon_id}/ (identity files, photo), lampiran/{pengajuan_id}/, hasil/{pengajuan_id}/,
// sipdkt/{sipdkt_id}/, sipdkt_hasil/{sipdkt_id}/.
using System.Collections.Concurrent;
using System.Security.Cryptography;
using Microsoft.AspNetCore.Mvc;
using MySqlConnector;

var connStr = Environment.GetEnvironmentVariable("ADMINDUK_DB")
              ?? "server=127.0.0.1;port=3306;database=adminduk;uid=adminduk;pwd=adminduk";
var filesRoot = Environment.GetEnvironmentVariable("ADMINDUK_FILES") ?? "/tmp/adminduk-files";
var tokens = new ConcurrentDictionary<string, int>();

var app = WebApplication.CreateBuilder(args).Build();

async Task<List<object[]>> Rows(string sql, params object[] args)
{
    await using var conn = new MySqlConnection(connStr);
    await conn.OpenAsync();
    await using var cmd = new MySqlCommand(sql, conn);
    for (var i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i]);
    var list = new List<object[]>();
    await using var r = await cmd.ExecuteReaderAsync();
    while (await r.ReadAsync())
    {
        var row = new object[r.FieldCount];
        r.GetValues(row);
        list.Add(row);
    }
    return list;
}

async Task<int> Exec(string sql, params object[] args)
{
    await using var conn = new MySqlConnection(connStr);
    await conn.OpenAsync();
    await using var cmd = new MySqlCommand(sql, conn);
    for (var i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i]);
    return await cmd.ExecuteNonQueryAsync();
}

int UserOf(HttpContext ctx)
{
    var h = ctx.Request.Headers.Authorization.ToString();
    return h.StartsWith("Bearer ") && tokens.TryGetValue(h[7..].Trim(), out var id) ? id : 0;
}

// A file name from a query or an upload must be a bare name inside its folder
bool BareName(string fn) => !string.IsNullOrWhiteSpace(fn) && Path.GetFileName(fn) == fn && fn != "." && fn != "..";

// Sends a stored file when the query found its row
async Task<IResult> Send(string folder, object id, string fn, string sql, params object[] args)
{
    if (!BareName(fn) || (await Rows(sql, args)).Count == 0) return Results.NotFound("File tidak ditemukan");
    var path = Path.Combine(filesRoot, folder, id.ToString(), fn);
    return File.Exists(path) ? Results.Bytes(await File.ReadAllBytesAsync(path), "application/octet-stream", fn)
                             : Results.NotFound("File tidak ditemukan");
}

// Stores an uploaded result file; the row is added by insert(fileName, ext)
async Task<IResult> Upload(HttpRequest req, string folder, string checkSql, Func<int[], string, string, Task<int>> insert)
{
    if (!req.HasFormContentType) return Results.BadRequest("Form multipart diperlukan");
    var form = await req.ReadFormAsync();
    var ids = new[] { "IdUser", "IdPengajuan", "IdProses", "IdHasil" }
        .Select(k => int.TryParse(form[k], out var v) ? v : 0).ToArray();
    var file = form.Files["FileLampiran"];
    if (ids.Any(v => v <= 0) || file == null || file.Length == 0 || !BareName(Path.GetFileName(file.FileName)))
        return Results.BadRequest("Data upload tidak lengkap");
    if ((await Rows(checkSql, ids[0], ids[1], ids[2])).Count == 0) return Results.NotFound("Proses tidak ditemukan");
    if ((await Rows("SELECT 1 FROM mshasil WHERE hasil_id = @p0", ids[3])).Count == 0) return Results.NotFound("Jenis hasil tidak ditemukan");

    var dir = Path.Combine(filesRoot, folder, ids[1].ToString());
    Directory.CreateDirectory(dir);
    var fn = Path.GetFileName(file.FileName);
    if (File.Exists(Path.Combine(dir, fn))) fn = ids[3] + "_" + fn;
    if (File.Exists(Path.Combine(dir, fn))) fn = Path.GetRandomFileName()[..8] + "_" + fn;
    await using (var fs = File.Create(Path.Combine(dir, fn))) await file.CopyToAsync(fs);
    try
    {
        var fileId = await insert(ids, fn, Path.GetExtension(fn).TrimStart('.'));
        return Results.Ok(new { file_id = fileId, file_name = fn });
    }
    catch (MySqlException e) when (e.ErrorCode == MySqlErrorCode.DuplicateKeyEntry)
    {
        File.Delete(Path.Combine(dir, fn));
        return Results.Conflict("Jenis hasil proses sudah ada");
    }
}

// Deletes a stored result file whose row the query found (columns: file_id, file_name, pengajuan id)
async Task<IResult> Hapus(HapusInput input, string folder, string findSql, string deleteSql)
{
    var rows = await Rows(findSql, input.IdFile, input.IdPengajuan, input.IdUser);
    if (rows.Count == 0 || (!string.IsNullOrEmpty(input.NamaFile) && input.NamaFile != rows[0][1].ToString()))
        return Results.NotFound("File tidak ditemukan");
    await Exec(deleteSql, input.IdFile);
    var path = Path.Combine(filesRoot, folder, input.IdPengajuan.ToString(), rows[0][1].ToString());
    if (File.Exists(path)) File.Delete(path);
    return Results.Ok(new { status = "ok" });
}

// Every endpoint but sign-in needs a token handed out by sign-in
app.Use(async (ctx, next) =>
{
    if (ctx.Request.Path.StartsWithSegments("/api/auth/login") || UserOf(ctx) != 0) await next(ctx);
    else ctx.Response.StatusCode = 401;
});

app.MapPost("/api/auth/login", async (LoginInput input) =>
{
    var rows = await Rows("SELECT pegawai_id FROM pegawai WHERE login = @p0 AND password = SHA2(@p1, 256) AND flg <> 'D'",
        input?.Login ?? "", input?.Password ?? "");
    if (rows.Count == 0) return Results.Unauthorized();
    var token = Convert.ToHexString(RandomNumberGenerator.GetBytes(24));
    tokens[token] = Convert.ToInt32(rows[0][0]);
    return Results.Ok(new { token });
});

var api = app.MapGroup("/api");

// Chat
api.MapGet("/chat/pesan", async (int room, HttpContext ctx) =>
{
    var rows = await Rows(@"SELECT DATE_FORMAT(c.tanggal, '%Y-%m-%d %H:%i:%s'), CONCAT(c.pengirim_id, IF(c.is_pemohon = '1', '1', '2')),
            IFNULL(IF(c.is_pemohon = '1', m.nama, g.nama_lengkap), '-'), c.pesan, c.room, c.pemohon_id, c.layanan, c.is_pemohon
        FROM chat c
        LEFT JOIN pemohon m ON c.is_pemohon = '1' AND m.pemohon_id = c.pengirim_id
        LEFT JOIN pegawai g ON c.is_pemohon <> '1' AND g.pegawai_id = c.pengirim_id
        WHERE c.room = @p0 ORDER BY c.tanggal, c.chat_id", room);
    // The employee has now seen the applicant's messages in this room
    await Exec("UPDATE chat SET flg_baca = 'Y' WHERE room = @p0 AND is_pemohon = '1'", room);
    return Results.Ok(rows.Select(r => new
    {
        tanggal = r[0].ToString(), pengirim = r[1].ToString(), nama = r[2].ToString(), pesan = r[3].ToString(),
        room = r[4].ToString(), pemohon_id = r[5].ToString(), layanan = r[6].ToString(), is_pemohon = r[7].ToString()
    }));
});

api.MapPost("/chat/kirim", async (ChatInput input, HttpContext ctx) =>
{
    if (string.IsNullOrWhiteSpace(input?.Pesan)) return Results.BadRequest("Pesan kosong");
    if (input.IdRoom != 0 && (await Rows("SELECT 1 FROM pengajuan WHERE pengajuan_id = @p0", input.IdRoom)).Count == 0)
        return Results.NotFound("Pengajuan tidak ditemukan");
    await Exec("INSERT INTO chat (room, pemohon_id, pengirim_id, is_pemohon, pesan, layanan, flg_baca) VALUES (@p0, @p1, @p2, '0', @p3, @p4, 'Y')",
        input.IdRoom, input.IdPemohon, UserOf(ctx), input.Pesan, input.NamaLayanan ?? "");
    return Results.Ok(new { status = "ok" });
});

// Applicant identity files and photo
api.MapGet("/info/identitas", (int user, string fn) => Send("pemohon", user, fn,
    "SELECT 1 FROM pemohon_files WHERE pemohon_id = @p0 AND file_name = @p1", user, fn));

api.MapGet("/info/foto", async (int user) =>
{
    var rows = await Rows("SELECT foto FROM pemohon WHERE pemohon_id = @p0 AND foto IS NOT NULL", user);
    return rows.Count == 0 ? Results.NotFound("Foto tidak ada")
        : await Send("pemohon", user, rows[0][0].ToString(), "SELECT 1", Array.Empty<object>());
});

// Requests
api.MapGet("/adminduk/download_lampiran", (int id, int user, string fn) => Send("lampiran", id, fn,
    @"SELECT 1 FROM pengajuan_files f JOIN pengajuan p ON p.pengajuan_id = f.pengajuan_id
      WHERE f.pengajuan_id = @p0 AND p.pemohon_id = @p1 AND f.file_name = @p2", id, user, fn));

api.MapPost("/adminduk/terima_pengajuan", async (ProsesInput input, HttpContext ctx) =>
{
    // Only an incoming request can be taken, and only once
    if (await Exec("UPDATE pengajuan SET flg = 'P' WHERE pengajuan_id = @p0 AND flg = 'N'", input.IdPengajuan) == 0)
        return Results.Conflict("Pengajuan tidak ada atau sudah diproses");
    await Exec("INSERT INTO proses (pengajuan_id, pegawai_id, status, ket_proses) VALUES (@p0, @p1, 'SEDANG DIPROSES', @p2)",
        input.IdPengajuan, UserOf(ctx), input.PesanProses ?? "");
    return Results.Ok(new { status = "ok" });
});

api.MapPost("/adminduk/tolak_pengajuan", async (ProsesInput input, HttpContext ctx) =>
{
    if (string.IsNullOrWhiteSpace(input.PesanProses)) return Results.BadRequest("Alasan penolakan wajib diisi");
    if (await Exec("UPDATE pengajuan SET flg = 'B' WHERE pengajuan_id = @p0 AND flg = 'N'", input.IdPengajuan) == 0)
        return Results.Conflict("Pengajuan tidak ada atau sudah diproses");
    await Exec("INSERT INTO proses (pengajuan_id, pegawai_id, status, ket_proses, tgl_selesai) VALUES (@p0, @p1, 'DIBATALKAN', @p2, NOW())",
        input.IdPengajuan, UserOf(ctx), input.PesanProses);
    return Results.Ok(new { status = "ok" });
});

api.MapPost("/adminduk/upload_hasil_proses", (HttpRequest req, HttpContext ctx) => Upload(req, "hasil",
    @"SELECT 1 FROM proses pr JOIN pengajuan p ON p.pengajuan_id = pr.pengajuan_id
      WHERE p.pemohon_id = @p0 AND pr.pengajuan_id = @p1 AND pr.proses_id = @p2 AND pr.status = 'SEDANG DIPROSES'",
    async (ids, fn, ext) =>
    {
        await Exec("INSERT INTO proses_files (proses_id, hasil_id, file_name, file_ext, user_add) VALUES (@p0, @p1, @p2, @p3, @p4)",
            ids[2], ids[3], fn, ext, UserOf(ctx));
        return Convert.ToInt32((await Rows("SELECT file_id FROM proses_files WHERE proses_id = @p0 AND hasil_id = @p1", ids[2], ids[3]))[0][0]);
    }));

api.MapDelete("/adminduk/hapus_hasil_proses", ([FromBody] HapusInput input) => Hapus(input, "hasil",
    @"SELECT f.file_id, f.file_name, pr.pengajuan_id FROM proses_files f JOIN proses pr ON pr.proses_id = f.proses_id
      JOIN pengajuan p ON p.pengajuan_id = pr.pengajuan_id WHERE f.file_id = @p0 AND pr.pengajuan_id = @p1 AND p.pemohon_id = @p2",
    "DELETE FROM proses_files WHERE file_id = @p0"));

api.MapGet("/adminduk/download_hasil_proses", (int id, int user, string fn) => Send("hasil", id, fn,
    @"SELECT 1 FROM proses_files f JOIN proses pr ON pr.proses_id = f.proses_id JOIN pengajuan p ON p.pengajuan_id = pr.pengajuan_id
      WHERE pr.pengajuan_id = @p0 AND p.pemohon_id = @p1 AND f.file_name = @p2", id, user, fn));

api.MapPut("/adminduk/selesai_proses", async (int id) =>
{
    if (await Exec("UPDATE proses SET status = 'SELESAI DIPROSES', tgl_selesai = NOW() WHERE proses_id = @p0 AND status = 'SEDANG DIPROSES'", id) == 0)
        return Results.Conflict("Proses tidak ada atau sudah selesai");
    await Exec("UPDATE pengajuan p JOIN proses pr ON pr.pengajuan_id = p.pengajuan_id SET p.flg = 'S' WHERE pr.proses_id = @p0", id);
    return Results.Ok(new { status = "ok" });
});

// SiPDKT (the process of a SiPDKT request is the request itself: IdProses = IdPengajuan = sipdkt_id)
api.MapGet("/sipdkt/download_lampiran", (int id, int user, string fn) => Send("sipdkt", id, fn,
    @"SELECT 1 FROM sipdkt_files f JOIN sipdkt s ON s.sipdkt_id = f.sipdkt_id
      WHERE f.sipdkt_id = @p0 AND s.pemohon_id = @p1 AND f.file_name = @p2", id, user, fn));

api.MapGet("/sipdkt/download_hasil_proses", (int id, int user, string fn) => Send("sipdkt_hasil", id, fn,
    @"SELECT 1 FROM sipdkt_proses_files f JOIN sipdkt s ON s.sipdkt_id = f.sipdkt_id
      WHERE f.sipdkt_id = @p0 AND s.pemohon_id = @p1 AND f.file_name = @p2", id, user, fn));

api.MapPost("/sipdkt/upload_hasil_proses", (HttpRequest req, HttpContext ctx) => Upload(req, "sipdkt_hasil",
    "SELECT 1 FROM sipdkt WHERE pemohon_id = @p0 AND sipdkt_id = @p1 AND sipdkt_id = @p2 AND flg <> 'S'",
    async (ids, fn, ext) =>
    {
        await Exec("INSERT INTO sipdkt_proses_files (sipdkt_id, hasil_id, file_name, file_ext, user_add) VALUES (@p0, @p1, @p2, @p3, @p4)",
            ids[1], ids[3], fn, ext, UserOf(ctx));
        return Convert.ToInt32((await Rows("SELECT MAX(file_id) FROM sipdkt_proses_files WHERE sipdkt_id = @p0 AND file_name = @p1", ids[1], fn))[0][0]);
    }));

api.MapDelete("/sipdkt/hapus_hasil_proses", ([FromBody] HapusInput input) => Hapus(input, "sipdkt_hasil",
    @"SELECT f.file_id, f.file_name, s.sipdkt_id FROM sipdkt_proses_files f JOIN sipdkt s ON s.sipdkt_id = f.sipdkt_id
      WHERE f.file_id = @p0 AND s.sipdkt_id = @p1 AND s.pemohon_id = @p2",
    "DELETE FROM sipdkt_proses_files WHERE file_id = @p0"));

app.Run();

record LoginInput(string Login, string Password);
record ChatInput(int IdPetugas, int IdRoom, string Pesan, int IdPemohon, string NamaLayanan);
record ProsesInput(int IdPetugas, int IdPengajuan, string NamaLayanan, string PesanProses);
record HapusInput(int IdUser, int IdPengajuan, int IdFile, string NamaFile);
