-- adminduk: database, user, tables, procedures, config rows and first accounts.
-- Load as root: mysql < src/Database/adminduk.sql (drops and creates the database).

DROP DATABASE IF EXISTS adminduk;
CREATE DATABASE adminduk CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;

CREATE USER IF NOT EXISTS 'adminduk'@'127.0.0.1' IDENTIFIED BY 'adminduk';
CREATE USER IF NOT EXISTS 'adminduk'@'localhost' IDENTIFIED BY 'adminduk';
GRANT ALL PRIVILEGES ON adminduk.* TO 'adminduk'@'127.0.0.1';
GRANT ALL PRIVILEGES ON adminduk.* TO 'adminduk'@'localhost';
FLUSH PRIVILEGES;

USE adminduk;

-- Config: API/MAIN address of the REST server, APP/LOKET counter status, APP/UPDATE build version, APP/INFO announcement
CREATE TABLE mstbl (
    TBCOD  VARCHAR(20) NOT NULL,
    TBKEY  VARCHAR(20) NOT NULL,
    TBTXT0 VARCHAR(2000) NOT NULL DEFAULT '',
    TBTXT1 VARCHAR(500) NOT NULL DEFAULT '',
    TBNUM0 INT NOT NULL DEFAULT 0,
    PRIMARY KEY (TBCOD, TBKEY)
);

CREATE TABLE opd (
    opd_id   INT AUTO_INCREMENT PRIMARY KEY,
    nama_opd VARCHAR(150) NOT NULL
);

-- Employees; password is SHA2(password, 256) in hex. grup '0' admin, others operator.
CREATE TABLE pegawai (
    pegawai_id   INT AUTO_INCREMENT PRIMARY KEY,
    login        VARCHAR(50) NOT NULL UNIQUE,
    password     CHAR(64) NOT NULL,
    nik          VARCHAR(20) NOT NULL DEFAULT '',
    nama_lengkap VARCHAR(100) NOT NULL,
    jabatan      VARCHAR(100) NOT NULL DEFAULT '',
    email        VARCHAR(100) NOT NULL DEFAULT '',
    grup         VARCHAR(2) NOT NULL DEFAULT '5',
    opd_id       INT NOT NULL DEFAULT 1,
    opd_admin    CHAR(1) NOT NULL DEFAULT '0',
    flg          CHAR(1) NOT NULL DEFAULT 'N',
    date_add     DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

-- Applicants (users of the applicant app); foto is a file name under the files folder pemohon/{id}/
CREATE TABLE pemohon (
    pemohon_id INT AUTO_INCREMENT PRIMARY KEY,
    nik        VARCHAR(20) NOT NULL,
    nama       VARCHAR(100) NOT NULL,
    no_telp    VARCHAR(20) NOT NULL DEFAULT '',
    email      VARCHAR(100) NOT NULL DEFAULT '',
    rt         VARCHAR(5) NOT NULL DEFAULT '',
    rw         VARCHAR(5) NOT NULL DEFAULT '',
    kelurahan  VARCHAR(100) NOT NULL DEFAULT '',
    kecamatan  VARCHAR(100) NOT NULL DEFAULT '',
    foto       VARCHAR(200) NULL,
    date_add   DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

-- Identity files of an applicant (KTP, KK, ...), stored under pemohon/{pemohon_id}/
CREATE TABLE pemohon_files (
    file_id    INT AUTO_INCREMENT PRIMARY KEY,
    pemohon_id INT NOT NULL,
    jenis      VARCHAR(50) NOT NULL,
    file_name  VARCHAR(200) NOT NULL,
    file_ext   VARCHAR(10) NOT NULL,
    KEY (pemohon_id)
);

CREATE TABLE mslayanan (
    layanan_id   INT AUTO_INCREMENT PRIMARY KEY,
    nama_layanan VARCHAR(150) NOT NULL,
    syarat       TEXT NULL,
    flg          CHAR(1) NOT NULL DEFAULT 'N',
    user_add     INT NULL,
    date_add     DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    user_update  INT NULL,
    date_update  DATETIME NULL
);

CREATE TABLE mshasil (
    hasil_id   INT AUTO_INCREMENT PRIMARY KEY,
    nama_hasil VARCHAR(150) NOT NULL,
    ket        VARCHAR(500) NULL,
    flg        CHAR(1) NOT NULL DEFAULT 'N'
);

-- Requests. flg: N new (incoming), P in process, S finished, B cancelled/rejected
CREATE TABLE pengajuan (
    pengajuan_id  INT AUTO_INCREMENT PRIMARY KEY,
    pemohon_id    INT NOT NULL,
    layanan_id    INT NOT NULL,
    ket_pengajuan VARCHAR(1000) NOT NULL DEFAULT '',
    lat           DOUBLE NULL,
    lng           DOUBLE NULL,
    flg           CHAR(1) NOT NULL DEFAULT 'N',
    tgl_buat      DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    KEY (pemohon_id), KEY (flg)
);

-- Request attachments, stored under lampiran/{pengajuan_id}/
CREATE TABLE pengajuan_files (
    file_id      INT AUTO_INCREMENT PRIMARY KEY,
    pengajuan_id INT NOT NULL,
    file_name    VARCHAR(200) NOT NULL,
    file_ext     VARCHAR(10) NOT NULL,
    KEY (pengajuan_id)
);

-- Processing of a request by an employee. status: SEDANG DIPROSES, SELESAI DIPROSES, DIBATALKAN
CREATE TABLE proses (
    proses_id    INT AUTO_INCREMENT PRIMARY KEY,
    pengajuan_id INT NOT NULL,
    pegawai_id   INT NOT NULL,
    status       VARCHAR(20) NOT NULL DEFAULT 'SEDANG DIPROSES',
    ket_proses   VARCHAR(1000) NOT NULL DEFAULT '',
    tgl_proses   DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    tgl_selesai  DATETIME NULL,
    KEY (pengajuan_id), KEY (pegawai_id)
);

-- Result files of a process, stored under hasil/{pengajuan_id}/; one per result type
CREATE TABLE proses_files (
    file_id    INT AUTO_INCREMENT PRIMARY KEY,
    proses_id  INT NOT NULL,
    hasil_id   INT NOT NULL,
    file_name  VARCHAR(200) NOT NULL,
    file_ext   VARCHAR(10) NOT NULL,
    user_add   INT NULL,
    date_add   DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    UNIQUE KEY (proses_id, hasil_id)
);

-- Chat messages. room = pengajuan_id (0 = general conversation); is_pemohon '1' sent by the applicant
CREATE TABLE chat (
    chat_id     INT AUTO_INCREMENT PRIMARY KEY,
    room        INT NOT NULL,
    pemohon_id  INT NOT NULL DEFAULT 0,
    pengirim_id INT NOT NULL,
    is_pemohon  CHAR(1) NOT NULL DEFAULT '0',
    pesan       VARCHAR(2000) NOT NULL,
    layanan     VARCHAR(150) NOT NULL DEFAULT '',
    flg_baca    CHAR(1) NOT NULL DEFAULT 'N',
    tanggal     DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    KEY (room)
);

-- SiPDKT collaboration requests. flg: N new, P read/in process, S finished; flg_capil 'N' not yet read by the office
CREATE TABLE sipdkt (
    sipdkt_id   INT AUTO_INCREMENT PRIMARY KEY,
    pemohon_id  INT NOT NULL,
    layanan_id  INT NOT NULL,
    ket_pengajuan VARCHAR(1000) NOT NULL DEFAULT '',
    flg         CHAR(1) NOT NULL DEFAULT 'N',
    flg_capil   CHAR(1) NOT NULL DEFAULT 'N',
    pegawai_id  INT NULL,
    tgl_buat    DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    tgl_baca    DATETIME NULL,
    tgl_selesai DATETIME NULL
);

-- SiPDKT attachments, stored under sipdkt/{sipdkt_id}/
CREATE TABLE sipdkt_files (
    file_id   INT AUTO_INCREMENT PRIMARY KEY,
    sipdkt_id INT NOT NULL,
    file_name VARCHAR(200) NOT NULL,
    file_ext  VARCHAR(10) NOT NULL,
    KEY (sipdkt_id)
);

-- SiPDKT process files (the process of a SiPDKT request is the request itself: proses_id = sipdkt_id),
-- stored under sipdkt_hasil/{sipdkt_id}/
CREATE TABLE sipdkt_proses_files (
    file_id   INT AUTO_INCREMENT PRIMARY KEY,
    sipdkt_id INT NOT NULL,
    hasil_id  INT NOT NULL,
    file_name VARCHAR(200) NOT NULL,
    file_ext  VARCHAR(10) NOT NULL,
    user_add  INT NULL,
    date_add  DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    KEY (sipdkt_id)
);

-- Config rows. APP/UPDATE TBTXT0 is compared with the assembly version (1.0.0.0), TBNUM0 0 = overwrite update
INSERT INTO mstbl (TBCOD, TBKEY, TBTXT0, TBTXT1, TBNUM0) VALUES
    ('API', 'MAIN', 'localhost:5080', '', 0),
    ('APP', 'LOKET', '1', 'Loket buka pukul 08.00 - 15.00', 0),
    ('APP', 'UPDATE', '1.0.0.0', '', 0),
    ('APP', 'INFO', 'Selamat datang di layanan administrasi kependudukan.', '', 0);

INSERT INTO opd (nama_opd) VALUES ('Dinas Kependudukan dan Pencatatan Sipil');

INSERT INTO pegawai (login, password, nik, nama_lengkap, jabatan, email, grup, opd_id, opd_admin) VALUES
    ('admin', SHA2('admin123', 256), '0000000000000001', 'Administrator', 'Administrator', 'admin@localhost', '0', 1, '1'),
    ('operator', SHA2('operator123', 256), '0000000000000002', 'Operator', 'Operator Pelayanan', 'operator@localhost', '5', 1, '0');

INSERT INTO mslayanan (nama_layanan, syarat) VALUES
    ('Kartu Keluarga', 'Formulir F-1.01, KK lama, surat nikah/cerai'),
    ('KTP Elektronik', 'Kartu Keluarga'),
    ('Akta Kelahiran', 'Surat keterangan lahir, KK, KTP orang tua'),
    ('Akta Kematian', 'Surat keterangan kematian, KK, KTP pelapor'),
    ('Surat Pindah', 'KK, KTP, alasan pindah');

INSERT INTO mshasil (nama_hasil, ket) VALUES
    ('Kartu Keluarga', NULL), ('KTP Elektronik', NULL), ('Akta Kelahiran', NULL),
    ('Akta Kematian', NULL), ('Surat Keterangan Pindah', NULL), ('Lainnya', NULL);

DELIMITER $$

-- Profile of the signed-in employee, columns read by position (AuthController.GetUserInfo)
CREATE PROCEDURE sp_detail_pegawai(IN p_login VARCHAR(50))
BEGIN
    SELECT pegawai_id AS id, nik, nama_lengkap, jabatan, email, grup, opd_id,
           IF(opd_admin = '1', '1', '0') AS opd_admin
    FROM pegawai WHERE login = p_login AND flg <> 'D';
END$$

CREATE PROCEDURE sp_list_pegawai()
BEGIN
    SELECT p.pegawai_id, p.nik AS 'N.I.K', p.nama_lengkap AS 'Nama Lengkap', p.jabatan AS 'Jabatan',
           p.email AS 'Email', IF(p.grup = '0', 'ADMIN', CONCAT('OPERATOR ', p.grup)) AS 'Grup',
           IFNULL(o.nama_opd, '-') AS 'Kantor'
    FROM pegawai p LEFT JOIN opd o ON o.opd_id = p.opd_id
    WHERE p.flg <> 'D' ORDER BY p.nama_lengkap;
END$$

-- Totals: processed, in process, finished, incoming, incoming today, accepted, rejected.
-- An admin (grup '0') sees every employee's work, others their own.
CREATE PROCEDURE sp_dashboard(IN p_user_id INT)
BEGIN
    DECLARE v_all INT DEFAULT 0;
    SELECT COUNT(*) INTO v_all FROM pegawai WHERE pegawai_id = p_user_id AND grup = '0';
    SELECT
        CAST(COUNT(pr.proses_id) AS SIGNED) AS proses,
        CAST(IFNULL(SUM(pr.status = 'SEDANG DIPROSES'), 0) AS SIGNED) AS sedang_proses,
        CAST(IFNULL(SUM(pr.status = 'SELESAI DIPROSES'), 0) AS SIGNED) AS selesai,
        (SELECT COUNT(*) FROM pengajuan WHERE flg = 'N') AS masuk,
        (SELECT COUNT(*) FROM pengajuan WHERE flg = 'N' AND DATE(tgl_buat) = CURDATE()) AS masuk_hari,
        CAST(IFNULL(SUM(pr.status <> 'DIBATALKAN'), 0) AS SIGNED) AS terima,
        CAST(IFNULL(SUM(pr.status = 'DIBATALKAN'), 0) AS SIGNED) AS tolak
    FROM proses pr
    WHERE v_all > 0 OR pr.pegawai_id = p_user_id;
END$$

-- Requests per day over the last 30 days
CREATE PROCEDURE sp_dashboard_chart()
BEGIN
    SELECT DATE_FORMAT(DATE(tgl_buat), '%d/%m') AS label, CAST(COUNT(*) AS DOUBLE) AS value
    FROM pengajuan
    WHERE tgl_buat >= CURDATE() - INTERVAL 29 DAY
    GROUP BY DATE(tgl_buat) ORDER BY DATE(tgl_buat);
END$$

-- Request locations: service, date, applicant, lat, lng, flag
CREATE PROCEDURE sp_map_pengajuan()
BEGIN
    SELECT l.nama_layanan AS 'Jenis Layanan', DATE_FORMAT(p.tgl_buat, '%d/%m/%Y %H:%i') AS 'Tanggal', m.nama AS 'Nama Pemohon',
           p.lat, p.lng, p.flg
    FROM pengajuan p
    JOIN pemohon m ON m.pemohon_id = p.pemohon_id
    JOIN mslayanan l ON l.layanan_id = p.layanan_id
    WHERE p.lat IS NOT NULL AND p.lng IS NOT NULL
    ORDER BY p.pengajuan_id;
END$$

CREATE PROCEDURE sp_list_mslayanan()
BEGIN
    SELECT l.nama_layanan AS 'Jenis Layanan', REPLACE(IFNULL(l.syarat, ''), '\n', ' ') AS 'Persyaratan',
           IFNULL(l.syarat, '') AS syarat, l.layanan_id, l.flg,
           l.date_add AS 'Tanggal (Add)', IFNULL(a.nama_lengkap, '-') AS 'Pegawai (Add)',
           l.date_update AS 'Tanggal (Update)', IFNULL(u.nama_lengkap, '-') AS 'Pegawai (Update)'
    FROM mslayanan l
    LEFT JOIN pegawai a ON a.pegawai_id = l.user_add
    LEFT JOIN pegawai u ON u.pegawai_id = l.user_update
    ORDER BY l.nama_layanan;
END$$

-- Incoming requests nobody has taken yet; jam_durasi = hours waited
CREATE PROCEDURE sp_list_pengajuan_masuk()
BEGIN
    SELECT p.pengajuan_id, p.pemohon_id AS pengguna_id, p.tgl_buat,
           TIMESTAMPDIFF(HOUR, p.tgl_buat, NOW()) AS jam_durasi,
           CONCAT(TIMESTAMPDIFF(HOUR, p.tgl_buat, NOW()) DIV 24, ' hari ',
                  TIMESTAMPDIFF(HOUR, p.tgl_buat, NOW()) MOD 24, ' jam') AS Durasi,
           DATE_FORMAT(p.tgl_buat, '%d/%m/%Y %H:%i') AS 'Tanggal',
           l.nama_layanan AS 'Jenis Layanan', m.nama AS 'Nama Pemohon', m.nik AS 'N.I.K',
           m.no_telp AS 'No. Telp', p.ket_pengajuan AS 'Keterangan'
    FROM pengajuan p
    JOIN pemohon m ON m.pemohon_id = p.pemohon_id
    JOIN mslayanan l ON l.layanan_id = p.layanan_id
    WHERE p.flg = 'N'
    ORDER BY p.tgl_buat;
END$$

-- Requests the employee is processing
CREATE PROCEDURE sp_list_proses_pengajuan(IN p_user_id INT)
BEGIN
    SELECT p.pengajuan_id, p.pemohon_id AS pengguna_id, pr.proses_id, p.ket_pengajuan,
           DATE_FORMAT(pr.tgl_proses, '%d/%m/%Y %H:%i') AS 'Tanggal Proses',
           l.nama_layanan AS 'Jenis Layanan', m.nama AS 'Nama Pemohon', m.nik AS 'N.I.K',
           m.no_telp AS 'No. Telp', m.rt AS RT, m.rw AS 'RW/Ling', m.kelurahan AS Kelurahan, m.kecamatan AS Kecamatan
    FROM proses pr
    JOIN pengajuan p ON p.pengajuan_id = pr.pengajuan_id
    JOIN pemohon m ON m.pemohon_id = p.pemohon_id
    JOIN mslayanan l ON l.layanan_id = p.layanan_id
    WHERE pr.pegawai_id = p_user_id AND pr.status = 'SEDANG DIPROSES'
    ORDER BY pr.tgl_proses;
END$$

-- Closed processes of one month/year (p_bulan 0 = whole year). p_jenis_data: '1' or 'SELESAI DIPROSES' finished,
-- '2' or 'DIBATALKAN' cancelled, anything else both. p_user_id NULL = every employee.
CREATE PROCEDURE sp_list_riwayat_proses(IN p_jenis_data VARCHAR(20), IN p_user_id INT, IN p_bulan INT, IN p_tahun INT)
BEGIN
    SELECT p.pengajuan_id, p.pemohon_id AS pengguna_id, pr.proses_id, p.ket_pengajuan,
           DATE_FORMAT(pr.tgl_selesai, '%d/%m/%Y %H:%i') AS 'Tanggal Selesai',
           l.nama_layanan AS 'Jenis Layanan', m.nama AS 'Nama Pemohon', m.nik AS 'N.I.K',
           m.no_telp AS 'No. Telp', m.rt AS RT, m.rw AS 'RW/Ling', m.kelurahan AS Kelurahan, m.kecamatan AS Kecamatan,
           pr.status AS 'Status', pr.ket_proses AS 'Keterangan', g.nama_lengkap AS 'Pegawai'
    FROM proses pr
    JOIN pengajuan p ON p.pengajuan_id = pr.pengajuan_id
    JOIN pemohon m ON m.pemohon_id = p.pemohon_id
    JOIN mslayanan l ON l.layanan_id = p.layanan_id
    JOIN pegawai g ON g.pegawai_id = pr.pegawai_id
    WHERE pr.status IN ('SELESAI DIPROSES', 'DIBATALKAN')
      AND (p_user_id IS NULL OR pr.pegawai_id = p_user_id)
      AND (IFNULL(p_bulan, 0) = 0 OR MONTH(pr.tgl_selesai) = p_bulan)
      AND (IFNULL(p_tahun, 0) = 0 OR YEAR(pr.tgl_selesai) = p_tahun)
      AND (CASE WHEN p_jenis_data IN ('1', 'SELESAI DIPROSES') THEN pr.status = 'SELESAI DIPROSES'
                WHEN p_jenis_data IN ('2', 'DIBATALKAN') THEN pr.status = 'DIBATALKAN'
                ELSE 1 END)
    ORDER BY pr.tgl_selesai DESC;
END$$

CREATE PROCEDURE sp_list_riwayat_proses_opr(IN p_jenis_data VARCHAR(20), IN p_user_id INT, IN p_bulan INT, IN p_tahun INT)
BEGIN
    CALL sp_list_riwayat_proses(p_jenis_data, IFNULL(p_user_id, 0), p_bulan, p_tahun);
END$$

CREATE PROCEDURE sp_list_riwayat_proses_adm(IN p_jenis_data VARCHAR(20), IN p_bulan INT, IN p_tahun INT)
BEGIN
    CALL sp_list_riwayat_proses(p_jenis_data, NULL, p_bulan, p_tahun);
END$$

-- Reopens a closed process
CREATE PROCEDURE sp_proses_kembali(IN p_pengajuan_id INT, IN p_proses_id INT)
BEGIN
    IF NOT EXISTS(SELECT 1 FROM proses WHERE proses_id = p_proses_id AND pengajuan_id = p_pengajuan_id) THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Proses pengajuan tidak ditemukan';
    END IF;
    UPDATE proses SET status = 'SEDANG DIPROSES', tgl_selesai = NULL WHERE proses_id = p_proses_id;
    UPDATE pengajuan SET flg = 'P' WHERE pengajuan_id = p_pengajuan_id;
END$$

CREATE PROCEDURE sp_list_proses_files(IN p_proses_id INT)
BEGIN
    SELECT f.file_id, f.file_name, f.file_ext, pr.pengajuan_id, p.pemohon_id AS pengguna_id,
           h.nama_hasil AS 'Hasil Dokumen', f.file_name AS 'Nama File',
           DATE_FORMAT(f.date_add, '%d/%m/%Y %H:%i') AS 'Tanggal Upload'
    FROM proses_files f
    JOIN proses pr ON pr.proses_id = f.proses_id
    JOIN pengajuan p ON p.pengajuan_id = pr.pengajuan_id
    LEFT JOIN mshasil h ON h.hasil_id = f.hasil_id
    WHERE f.proses_id = p_proses_id ORDER BY f.file_id;
END$$

CREATE PROCEDURE sp_list_proses_files_sipdkt(IN p_proses_id INT)
BEGIN
    SELECT f.file_id, f.file_name, f.file_ext, s.sipdkt_id AS pengajuan_id, s.pemohon_id AS pengguna_id,
           h.nama_hasil AS 'Hasil Dokumen', f.file_name AS 'Nama File',
           DATE_FORMAT(f.date_add, '%d/%m/%Y %H:%i') AS 'Tanggal Upload'
    FROM sipdkt_proses_files f
    JOIN sipdkt s ON s.sipdkt_id = f.sipdkt_id
    LEFT JOIN mshasil h ON h.hasil_id = f.hasil_id
    WHERE f.sipdkt_id = p_proses_id ORDER BY f.file_id;
END$$

-- Lookup lists: '1' service types, '2' employees, '3' result types
CREATE PROCEDURE sp_list_combobox(IN p_jenis_data VARCHAR(5), IN p_data_id VARCHAR(20))
BEGIN
    IF p_jenis_data = '1' THEN
        SELECT layanan_id AS value, nama_layanan AS description FROM mslayanan ORDER BY nama_layanan;
    ELSEIF p_jenis_data = '2' THEN
        SELECT pegawai_id AS value, nama_lengkap AS description FROM pegawai WHERE flg <> 'D' ORDER BY nama_lengkap;
    ELSE
        SELECT hasil_id AS value, nama_hasil AS description FROM mshasil WHERE flg <> 'D' ORDER BY nama_hasil;
    END IF;
END$$

CREATE PROCEDURE sp_list_identitas(IN p_user_id INT)
BEGIN
    SELECT jenis, CAST(file_id AS CHAR) AS file_id, file_name, file_ext
    FROM pemohon_files WHERE pemohon_id = p_user_id ORDER BY file_id;
END$$

CREATE PROCEDURE sp_list_pengajuan_files(IN p_pengajuan_id INT)
BEGIN
    SELECT CAST(ROW_NUMBER() OVER (ORDER BY file_id) AS CHAR) AS nomor, file_name, file_ext
    FROM pengajuan_files WHERE pengajuan_id = p_pengajuan_id ORDER BY file_id;
END$$

CREATE PROCEDURE sp_list_sipdkt_files(IN p_pengajuan_id INT)
BEGIN
    SELECT CAST(ROW_NUMBER() OVER (ORDER BY file_id) AS CHAR) AS nomor, file_name, file_ext
    FROM sipdkt_files WHERE sipdkt_id = p_pengajuan_id ORDER BY file_id;
END$$

CREATE PROCEDURE sp_list_proses_sipdkt_files(IN p_pengajuan_id INT)
BEGIN
    SELECT f.file_name, IFNULL(h.nama_hasil, '-') AS nama_hasil,
           DATE_FORMAT(f.date_add, '%d/%m/%Y %H:%i') AS tanggal, f.file_ext
    FROM sipdkt_proses_files f LEFT JOIN mshasil h ON h.hasil_id = f.hasil_id
    WHERE f.sipdkt_id = p_pengajuan_id ORDER BY f.file_id;
END$$

-- Requests with a conversation or in process by the employee, not yet closed (or with unread messages)
CREATE PROCEDURE sp_list_chat(IN p_user_id INT)
BEGIN
    SELECT p.pengajuan_id, m.nik, p.pemohon_id, p.ket_pengajuan, p.flg AS flg_proses,
           IF(EXISTS(SELECT 1 FROM chat c WHERE c.room = p.pengajuan_id AND c.is_pemohon = '1' AND c.flg_baca = 'N'), 'N', 'Y') AS flg_chat,
           pr.tgl_selesai AS tanggal_selesai, IFNULL(pr.ket_proses, '') AS ket_proses,
           DATE_FORMAT((SELECT MAX(c.tanggal) FROM chat c WHERE c.room = p.pengajuan_id), '%d/%m/%Y %H:%i') AS 'Chat Terakhir',
           l.nama_layanan AS 'Jenis Layanan', m.nama AS 'Nama Pemohon',
           CASE p.flg WHEN 'N' THEN 'BARU' WHEN 'P' THEN 'SEDANG DIPROSES' WHEN 'S' THEN 'SELESAI DIPROSES' ELSE 'DIBATALKAN' END AS 'Status'
    FROM pengajuan p
    JOIN pemohon m ON m.pemohon_id = p.pemohon_id
    JOIN mslayanan l ON l.layanan_id = p.layanan_id
    LEFT JOIN proses pr ON pr.proses_id = (SELECT MAX(x.proses_id) FROM proses x WHERE x.pengajuan_id = p.pengajuan_id)
    WHERE (EXISTS(SELECT 1 FROM chat c WHERE c.room = p.pengajuan_id) OR pr.pegawai_id = p_user_id)
      AND (p.flg IN ('N', 'P') OR EXISTS(SELECT 1 FROM chat c WHERE c.room = p.pengajuan_id AND c.is_pemohon = '1' AND c.flg_baca = 'N'))
    ORDER BY flg_chat, p.pengajuan_id DESC;
END$$

-- SiPDKT: open requests (proses_id is the request id)
CREATE PROCEDURE sp_list_pengajuan_sipkdt(IN p_user_id INT)
BEGIN
    SELECT s.sipdkt_id AS pengajuan_id, s.pemohon_id AS pengguna_id, s.sipdkt_id AS proses_id, s.flg_capil,
           DATE_FORMAT(s.tgl_buat, '%d/%m/%Y %H:%i') AS 'Tanggal', l.nama_layanan AS 'Jenis Layanan',
           m.nama AS 'Nama Pemohon', m.nik AS 'N.I.K', m.no_telp AS 'No. Telp', m.rt AS RT, m.rw AS 'RW/Ling',
           m.kelurahan AS Kelurahan, m.kecamatan AS Kecamatan, s.ket_pengajuan AS 'Keterangan',
           IF(s.flg_capil = 'N', 'BELUM DIBACA', CONCAT('DIBACA ', IFNULL(g.nama_lengkap, ''))) AS 'Status'
    FROM sipdkt s
    JOIN pemohon m ON m.pemohon_id = s.pemohon_id
    JOIN mslayanan l ON l.layanan_id = s.layanan_id
    LEFT JOIN pegawai g ON g.pegawai_id = s.pegawai_id
    WHERE s.flg <> 'S' AND (s.pegawai_id IS NULL OR s.pegawai_id = p_user_id
          OR EXISTS(SELECT 1 FROM pegawai a WHERE a.pegawai_id = p_user_id AND (a.grup = '0' OR a.opd_admin = '1')))
    ORDER BY s.tgl_buat;
END$$

-- SiPDKT: finished requests; p_user_id NULL = every employee
CREATE PROCEDURE sp_list_riwayat_sipdkt_user(IN p_user_id INT)
BEGIN
    SELECT s.sipdkt_id AS pengajuan_id, s.pemohon_id AS pengguna_id, s.flg, s.sipdkt_id AS proses_id, s.flg_capil,
           DATE_FORMAT(s.tgl_buat, '%d/%m/%Y %H:%i') AS 'Tanggal', l.nama_layanan AS 'Jenis Layanan',
           m.nama AS 'Nama Pemohon', m.nik AS 'N.I.K', m.no_telp AS 'No. Telp', m.rt AS RT, m.rw AS 'RW/Ling',
           m.kelurahan AS Kelurahan, m.kecamatan AS Kecamatan, s.ket_pengajuan AS 'Keterangan',
           DATE_FORMAT(s.tgl_selesai, '%d/%m/%Y %H:%i') AS 'Tanggal Selesai', IFNULL(g.nama_lengkap, '-') AS 'Pegawai'
    FROM sipdkt s
    JOIN pemohon m ON m.pemohon_id = s.pemohon_id
    JOIN mslayanan l ON l.layanan_id = s.layanan_id
    LEFT JOIN pegawai g ON g.pegawai_id = s.pegawai_id
    WHERE s.flg = 'S' AND (p_user_id IS NULL OR s.pegawai_id = p_user_id)
    ORDER BY s.tgl_selesai DESC;
END$$

CREATE PROCEDURE sp_list_riwayat_sipdkt()
BEGIN
    CALL sp_list_riwayat_sipdkt_user(NULL);
END$$

CREATE PROCEDURE sp_list_riwayat_sipdkt_opr(IN p_user_id INT)
BEGIN
    CALL sp_list_riwayat_sipdkt_user(IFNULL(p_user_id, 0));
END$$

-- Marks a SiPDKT request read; the first employee to open it takes it
CREATE PROCEDURE sp_update_read_sipdkt(IN p_pengajuan_id INT, IN p_user_id INT)
BEGIN
    UPDATE sipdkt
    SET flg_capil = 'Y', tgl_baca = IFNULL(tgl_baca, NOW()), pegawai_id = IFNULL(pegawai_id, p_user_id),
        flg = IF(flg = 'N', 'P', flg)
    WHERE sipdkt_id = p_pengajuan_id;
END$$

CREATE PROCEDURE sp_proses_selesai_sipdkt(IN p_pengajuan_id INT)
BEGIN
    UPDATE sipdkt SET flg = 'S', flg_capil = 'Y', tgl_selesai = NOW() WHERE sipdkt_id = p_pengajuan_id;
END$$

DELIMITER ;
