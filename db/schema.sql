-- FENLETEC schema: the tables the controls library (001) and the Tool (002) read and write.
-- Plain SQL that runs unchanged on MariaDB (lower_case_table_names=1) and PostgreSQL; db/servers.sh loads it.

CREATE TABLE czynnosc (
    id_czynnosci BIGINT NOT NULL PRIMARY KEY,
    numer_repertorium VARCHAR(255) NOT NULL DEFAULT '',
    tytul VARCHAR(255) NULL,
    tresc TEXT NULL,
    data DATE NULL,
    znacznik_czasu TIMESTAMP NULL,
    status INT NOT NULL DEFAULT 0,
    id_uslugodawcy BIGINT NOT NULL DEFAULT 0,
    numer_aktu BIGINT NOT NULL DEFAULT 0,
    rodzina_oplat BIGINT NOT NULL DEFAULT 0
);

CREATE TABLE klient_archiwum (
    id_klienta BIGINT NOT NULL PRIMARY KEY,
    typ VARCHAR(10) NULL,
    imie VARCHAR(255) NULL,
    nazwisko VARCHAR(255) NULL,
    nazwa VARCHAR(255) NULL,
    dodatkowe_informacje TEXT NULL,
    walidacja VARCHAR(10) NULL
);

CREATE TABLE oplata (
    id_oplaty BIGINT NOT NULL PRIMARY KEY,
    id_czynnosci BIGINT NOT NULL,
    lp INT NOT NULL DEFAULT 0,
    podatkowe_zyski DOUBLE PRECISION NOT NULL DEFAULT 0,
    stawka_vat INT NOT NULL DEFAULT 0,
    ci_agi DOUBLE PRECISION NOT NULL DEFAULT 0,
    inne_oplaty DOUBLE PRECISION NOT NULL DEFAULT 0,
    op_t DOUBLE PRECISION NOT NULL DEFAULT 0,
    op_e DOUBLE PRECISION NOT NULL DEFAULT 0,
    wyn_t DOUBLE PRECISION NOT NULL DEFAULT 0,
    wyn_e DOUBLE PRECISION NOT NULL DEFAULT 0,
    rabat DOUBLE PRECISION NOT NULL DEFAULT 0,
    wy_ag DOUBLE PRECISION NOT NULL DEFAULT 0,
    baza_podatku INT NOT NULL DEFAULT 0,
    podatek DOUBLE PRECISION NOT NULL DEFAULT 0,
    wartosc_vat DOUBLE PRECISION NOT NULL DEFAULT 0,
    kosz_ag DOUBLE PRECISION NOT NULL DEFAULT 0,
    czy_ci_agi VARCHAR(255) NULL,
    czy_op_t VARCHAR(255) NULL,
    czy_nap VARCHAR(255) NULL,
    czy_op_e VARCHAR(255) NULL,
    czy_wyn_t VARCHAR(255) NULL,
    czy_wyn_e VARCHAR(255) NULL,
    id_cza BIGINT NOT NULL DEFAULT 0,
    id_czo BIGINT NOT NULL DEFAULT 0,
    id_war BIGINT NOT NULL DEFAULT 0,
    id_wyk BIGINT NOT NULL DEFAULT 0,
    id_zmi BIGINT NOT NULL DEFAULT 0,
    id_usu BIGINT NOT NULL DEFAULT 0,
    id_faktury BIGINT NOT NULL DEFAULT 0,
    rodzina_oplat BIGINT NOT NULL DEFAULT 0,
    typ_numeru_kw INT NOT NULL DEFAULT 0,
    numer_kw VARCHAR(255) NULL,
    typ_giif_ryzyko INT NOT NULL DEFAULT 0,
    beneficjent VARCHAR(255) NULL,
    uwagi VARCHAR(255) NULL,
    kolejnosc INT NOT NULL DEFAULT 0
);

CREATE TABLE rodzaj (
    id_rodzaju BIGINT NOT NULL PRIMARY KEY,
    numer INT NOT NULL DEFAULT 0,
    nazwa VARCHAR(255) NOT NULL,
    status INT NOT NULL DEFAULT 0
);

CREATE TABLE powiazanie_czynnosc_klient (
    id_czynnosci BIGINT NOT NULL,
    id_klienta BIGINT NOT NULL
);

CREATE TABLE powiazanie_czynnosc_rodzaj (
    id_czynnosci BIGINT NOT NULL,
    id_rodzaju BIGINT NOT NULL,
    czy_nadrzedny INT NOT NULL DEFAULT 0
);

CREATE TABLE powiazanie_czynnosc_wypis (
    id_czynnosci BIGINT NOT NULL,
    id_wypisu BIGINT NOT NULL
);

CREATE TABLE uslugodawca (
    id_uslugodawcy BIGINT NOT NULL PRIMARY KEY,
    imie VARCHAR(255) NULL,
    nazwisko VARCHAR(255) NULL,
    nazwa VARCHAR(255) NULL
);

CREATE TABLE faktura (
    id_faktury BIGINT NOT NULL PRIMARY KEY,
    numer_faktury VARCHAR(50) NOT NULL,
    id_uslugodawcy BIGINT NOT NULL DEFAULT 0,
    id_klienta BIGINT NOT NULL DEFAULT 0,
    data_faktury DATE NULL,
    data_sprzedazy DATE NULL,
    termin_platnosci DATE NULL,
    forma_platnosci VARCHAR(50) NULL,
    wartosc_netto DOUBLE PRECISION NOT NULL DEFAULT 0,
    wartosc_vat DOUBLE PRECISION NOT NULL DEFAULT 0,
    wartosc_brutto DOUBLE PRECISION NOT NULL DEFAULT 0,
    zaplacono DOUBLE PRECISION NOT NULL DEFAULT 0,
    do_zaplaty DOUBLE PRECISION NOT NULL DEFAULT 0,
    liczba_egzemplarzy INT NOT NULL DEFAULT 1,
    czy_korekta INT NOT NULL DEFAULT 0,
    id_korygowanej BIGINT NOT NULL DEFAULT 0,
    status INT NOT NULL DEFAULT 0,
    anulowana CHAR(1) NOT NULL DEFAULT 'N'
);

CREATE TABLE powiazanie_czynnosc_faktura (
    id_powiazania BIGINT NOT NULL DEFAULT 0,
    id_czynnosci BIGINT NOT NULL,
    id_faktury BIGINT NOT NULL,
    id_oplaty BIGINT NOT NULL DEFAULT 0,
    ilosc INT NOT NULL DEFAULT 1,
    baza_podatku INT NOT NULL DEFAULT 0,
    stawka_vat INT NOT NULL DEFAULT 0,
    opis VARCHAR(255) NULL
);

-- One row: the next free ids and the date the import starts from.
CREATE TABLE ostatnie_id (
    id_czynnosci BIGINT NOT NULL,
    id_klienta_archiwum BIGINT NOT NULL,
    id_oplaty BIGINT NOT NULL,
    rodzina_oplat BIGINT NOT NULL,
    data_repertorium DATE NULL
);
INSERT INTO ostatnie_id VALUES (1, 1, 1, 1, '2011-01-01');

CREATE TABLE historia (
    data TIMESTAMP NULL,
    wersja VARCHAR(20) NOT NULL,
    operacja VARCHAR(255) NOT NULL,
    osoba VARCHAR(255) NULL,
    komentarz TEXT NULL
);
INSERT INTO historia VALUES (CURRENT_TIMESTAMP, '1.0', 'Utworzenie bazy danych', 'db/servers.sh', 'Tabele i słowniki utworzone z db/schema.sql.');

-- Statistics kinds (status 0) numbered from 1; system kinds (status 1) have number 0.
INSERT INTO rodzaj (id_rodzaju, numer, nazwa, status) VALUES
(1, 1, 'Umowa sprzedaży nieruchomości', 0),
(2, 2, 'Umowa sprzedaży lokalu mieszkalnego', 0),
(3, 3, 'Umowa sprzedaży spółdzielczego własnościowego prawa do lokalu', 0),
(4, 4, 'Umowa przedwstępna sprzedaży', 0),
(5, 5, 'Umowa darowizny nieruchomości', 0),
(6, 6, 'Umowa darowizny lokalu', 0),
(7, 7, 'Umowa darowizny ruchomości', 0),
(8, 8, 'Umowa zamiany', 0),
(9, 9, 'Umowa dożywocia', 0),
(10, 10, 'Umowa o dział spadku', 0),
(11, 11, 'Umowa o zniesienie współwłasności', 0),
(12, 12, 'Umowa ustanowienia odrębnej własności lokalu', 0),
(13, 13, 'Umowa przeniesienia własności', 0),
(14, 14, 'Umowa oddania w użytkowanie wieczyste', 0),
(15, 15, 'Umowa ustanowienia hipoteki', 0),
(16, 16, 'Umowa ustanowienia służebności', 0),
(17, 17, 'Umowa ustanowienia użytkowania', 0),
(18, 18, 'Umowa majątkowa małżeńska', 0),
(19, 19, 'Umowa spółki z ograniczoną odpowiedzialnością', 0),
(20, 20, 'Umowa spółki komandytowej', 0),
(21, 21, 'Statut spółki akcyjnej', 0),
(22, 22, 'Zmiana umowy spółki', 0),
(23, 23, 'Protokół zgromadzenia wspólników', 0),
(24, 24, 'Protokół walnego zgromadzenia', 0),
(25, 25, 'Umowa zbycia udziałów', 0),
(26, 26, 'Umowa sprzedaży przedsiębiorstwa', 0),
(27, 27, 'Umowa dzierżawy', 0),
(28, 28, 'Umowa najmu', 0),
(29, 29, 'Umowa pożyczki', 0),
(30, 30, 'Oświadczenie o poddaniu się egzekucji', 0),
(31, 31, 'Oświadczenie o ustanowieniu hipoteki', 0),
(32, 32, 'Oświadczenie o przyjęciu spadku', 0),
(33, 33, 'Oświadczenie o odrzuceniu spadku', 0),
(34, 34, 'Akt poświadczenia dziedziczenia', 0),
(35, 35, 'Testament', 0),
(36, 36, 'Odwołanie testamentu', 0),
(37, 37, 'Pełnomocnictwo', 0),
(38, 38, 'Odwołanie pełnomocnictwa', 0),
(39, 39, 'Umowa zrzeczenia się dziedziczenia', 0),
(40, 40, 'Umowa zbycia spadku', 0),
(41, 41, 'Umowa o podział majątku wspólnego', 0),
(42, 42, 'Ustanowienie fundacji', 0),
(43, 43, 'Protokół', 0),
(44, 44, 'Protest weksla', 0),
(45, 45, 'Poświadczenie podpisu', 0),
(46, 46, 'Poświadczenie zgodności odpisu', 0),
(47, 47, 'Poświadczenie daty', 0),
(48, 48, 'Poświadczenie pozostawania przy życiu', 0),
(49, 49, 'Przyjęcie na przechowanie', 0),
(50, 50, 'Wypis', 0),
(51, 51, 'Odpis', 0),
(52, 52, 'Wyciąg', 0),
(53, 53, 'Projekt aktu', 0),
(54, 54, 'Wniosek wieczystoksięgowy', 0),
(55, 55, 'Doręczenie oświadczenia', 0),
(56, 56, 'Inna czynność', 0),
(100, 0, 'Akt notarialny', 1),
(101, 0, 'Czynność systemowa', 1);
