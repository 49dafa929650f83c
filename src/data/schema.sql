-- The main database, quran.elvitro, as LocalDBService reads it.
CREATE TABLE namasurah (id INTEGER PRIMARY KEY, namalatin TEXT NOT NULL, namaarab TEXT NOT NULL, jumlahayat INTEGER NOT NULL);
CREATE TABLE quran (surah INTEGER NOT NULL, ayat INTEGER NOT NULL, teks TEXT NOT NULL, gundul TEXT NOT NULL, PRIMARY KEY (surah, ayat));
CREATE TABLE Surah (Id INTEGER PRIMARY KEY, Nama TEXT NOT NULL, NamaArab TEXT NOT NULL, JumlahAyat INTEGER NOT NULL);
