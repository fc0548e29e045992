create table rekening (
    kode varchar(20) primary key,
    nama varchar(100) not null,
    saldo numeric(18,2) not null default 0,
    tanggal date,
    aktif boolean not null default true,
    jenis varchar(1),
    type varchar(1) not null default 'D'
);

create table anggaran (
    id serial primary key,
    kode_rekening varchar(20) not null unique references rekening (kode),
    nilai numeric(18,2) not null default 0,
    keterangan varchar(100)
);

insert into rekening (kode, nama, saldo, tanggal, aktif, jenis, type) values
    ('1', 'Aset', 0, '2026-01-01', true, null, 'H'),
    ('1.1', 'Kas', 0, '2026-01-01', true, null, 'H'),
    ('1.1.01', 'Kas Kecil', 1500000, '2026-01-02', true, 'K', 'D'),
    ('1.1.02', 'Kas di Bank', 25000000, '2026-01-03', true, 'B', 'D'),
    ('1.2', 'Piutang', 750000, '2026-01-04', false, null, 'D'),
    ('2', 'Kewajiban', 0, '2026-01-01', true, null, 'H'),
    ('2.1', 'Utang Usaha', 1250000, '2026-01-05', true, 'B', 'D');

insert into anggaran (kode_rekening, nilai, keterangan) values ('1.1.01', 2000000, 'Anggaran kas kecil');
