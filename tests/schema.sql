create table akun (
    kode varchar(20) primary key,
    nama varchar(100) not null,
    saldo numeric(18,2),
    tanggal date,
    aktif boolean,
    jenis varchar(1),
    type varchar(1)
);
