-- The tests' data: users, their rights, parameters and orders.
TRUNCATE ENETPARAM, ENETKULLANICI, ENETNRPHAK, ENETKISIT, OZELREHBER, NETSIS.KULHAK, NETSIS.MESAJ, NETSIS.ISAKIS,
  CASABIT, STSABIT, SIPAMAS, SIPATRA, KOSTIPMAS, CAHAR, MAGAZALAR, MAGSIPONERI, ENETSEPET, ENETSIPSABLON, NETSIS.SIRKETPARAM,
  STOKFIAT, ESNYAPSTSABIT, ESNYAPMAS, ESNYAPTRA, ESNOZMAS, ESNOZTRA, RESIMLER, OZELREHBERDETAY;
-- Stocks are configured by feature and priced from the price list.
INSERT INTO NETSIS.SIRKETPARAM VALUES ('E', 'E');
INSERT INTO ENETPARAM VALUES ('SONSIPSAYISI', '2'), ('FLOGO', 'logo.gif'), ('CARIGOSTER', 'E'), ('SIPONERI', 'H'),
  ('EKACK1', 'Proje'), ('EKACK2', 'Teslim Yeri'), ('STBILGIDIZAYN', '3'), ('SATIRACK1', 'Renk notu'), ('SATIRACK3', 'Paket');
INSERT INTO ENETKULLANICI (KULLANICINO, KULLANICIADI, SIFRE, ADISOYADI, ADMIN, SIFREDEGISTIR, CARIKODU, ICKULLANICI,
  TUTARONDALIK, MIKTARONDALIK, SONGIRISTARIHI, GIZLISORU, GIZLICEVAP, EPOSTA) VALUES
  (1, 'ali', '1234', 'Ali Veli', 'H', '0', 'C001', 'H', 2, 0, '2026-12-01 09:30', 'Kedinin adı?', 'Tekir', 'ali@example.com'),
  (2, 'yonetici', 'abc', 'Ayşe Yönetici', 'E', '0', NULL, 'E', 3, 1, NULL, NULL, NULL, NULL),
  (3, 'yeni', 'ilk', 'Yeni Kullanıcı', 'H', '1', 'C002', 'H', 2, 0, NULL, 'Doğum yeri?', 'Ankara', 'yeni@example.com'),
  (4, 'misafir', 'm', 'Misafir', 'H', '0', 'C002', 'H', 2, 0, NULL, NULL, NULL, NULL);
-- ali uses orders (1) and sees every report but 3; the admin's rights come from the ERP admin user.
INSERT INTO NETSIS.KULHAK VALUES ('ali', 49, 1, 0), ('ali', 49, 2, 1), ('ali', 49, 4, 1), ('ali', 49, 5, 1),
  ('ali', 49, 6, 1), ('ali', 49, 7, 1), ('ali', 49, 16, 1), ('yonetici', 49, 1, 0), ('yonetici', 49, 8, 1);
INSERT INTO ENETNRPHAK VALUES (1, 'SATIS.NRP', 'E'), (1, 'GIZLI.NRP', 'H');
INSERT INTO OZELREHBER VALUES (255, 'Ürün Kataloğu', 0, NULL, 1, 'STSABIT', 'STOK_KODU <> ''ST4''', NULL),
  (255, 'Fiyat Listesi', 1, NULL, 2, 'STOKFIAT', NULL, NULL);
INSERT INTO OZELREHBERDETAY VALUES (255, 1, 'Stok Kodu', 'STOK_KODU'), (255, 1, 'Stok Adı', 'STOK_ADI'), (255, 2, 'Stok', 'STOKKODU');
INSERT INTO CASABIT (CARI_KOD, CARI_ISIM, FIYATGRUBU, CARI_IL, GRUP_KODU) VALUES ('C001', 'Deniz Ticaret', 'B', 'İstanbul', 'BAYI'),
  ('C002', 'Kara Gıda', NULL, 'Ankara', 'MARKET');
INSERT INTO STSABIT (STOK_KODU, STOK_ADI, SATIS_FIAT1, KDV_ORANI) VALUES ('ST1', 'Vida', 2.5, 20), ('ST2', 'Somun', 1, 20),
  ('ST3', 'Vida M8', 4, 20);
-- ST3 costs 3,50 in price group B; ST1 has two pictures.
INSERT INTO STOKFIAT VALUES ('ST3', 'S', 'B', '2026-01-01', NULL, 3.5, 0, 0, 0, 0);
INSERT INTO RESIMLER VALUES (1, 'ST1', 1, 'Ön', 'BM-birinci'), (1, 'ST1', 2, 'Arka', 'BM-ikinci');
-- ST4 comes in three configurations of colour and size; a colour and a size cost their prices.
INSERT INTO STSABIT (STOK_KODU, STOK_ADI, YAPILANDIR, KDV_ORANI) VALUES ('ST4', 'Tişört', 'E', 20);
INSERT INTO ESNYAPSTSABIT VALUES ('ST4', 'Tişört');
INSERT INTO ESNOZMAS VALUES (1, 'Renk'), (2, 'Beden');
INSERT INTO ESNOZTRA VALUES (1, 1, 'Kırmızı', 10), (1, 2, 'Mavi', 12), (2, 1, 'M', 0), (2, 2, 'L', 2);
INSERT INTO ESNYAPMAS VALUES ('Y1', 'ST4', 'Kırmızı M'), ('Y2', 'ST4', 'Kırmızı L'), ('Y3', 'ST4', 'Mavi L');
INSERT INTO ESNYAPTRA VALUES ('Y1', 1, 1), ('Y1', 2, 1), ('Y2', 1, 1), ('Y2', 2, 2), ('Y3', 1, 2), ('Y3', 2, 2);
-- C001 owes 1500; its store M1 is suggested ten ST2.
INSERT INTO CAHAR (CARI_KOD, TARIH, BORC, ALACAK, BELGE_NO, ACIKLAMA) VALUES ('C001', '2026-11-01', 1500, 0, 'F001', 'Fatura'),
  ('C001', '2026-11-15', 0, 500, 'T001', 'Tahsilat'), ('C001', '2026-11-20', 500, 0, 'F002', 'Fatura'),
  ('C001', '2025-12-01', 100, 0, 'F000', 'Eski'), ('C002', '2026-11-02', 200, 0, 'F003', 'Fatura');
INSERT INTO MAGAZALAR VALUES ('M1', 'C001');
INSERT INTO MAGSIPONERI VALUES ('M1', 'ST2', 10, 0.9, 0, 0, 0);
INSERT INTO SIPAMAS VALUES ('S0001', 6, '2026-11-01', 'C001', NULL), ('S0002', 6, '2026-11-20', 'C001', NULL),
  ('S0003', 6, '2026-12-05', 'C001', NULL), ('S0004', 6, '2026-12-06', 'C002', NULL);
INSERT INTO SIPATRA VALUES
  ('S0001', 6, '2026-11-01', 'C001', 'ST1', 5, 10, 18, 0, '2026-11-10', NULL),
  ('S0002', 6, '2026-11-20', 'C001', 'ST1', 3, 10, 18, 1, '2026-11-30', NULL),
  ('S0003', 6, '2026-12-05', 'C001', 'ST1', 2, 2.5, 20, 0, '2026-12-15', NULL),
  ('S0003', 6, '2026-12-05', 'C001', 'ST2', 4, 1, 20, 0, '2026-12-15', NULL),
  ('S0004', 6, '2026-12-06', 'C002', 'ST2', 7, 1, 20, 0, '2026-12-16', NULL);
-- Stock list (rapor/NetStokSabitRapor.aspx): stocks of groups G1 and G2 with their balances over depots.
TRUNCATE STOKPH;
INSERT INTO STSABIT (STOK_KODU, STOK_ADI, GRUP_KODU, SATIS_FIAT1) VALUES ('SS1', 'Civata A', 'G1', 10),
  ('SS2', 'Civata B', 'G1', 12.5), ('SS3', 'Pul', 'G2', 3);
INSERT INTO STOKPH (STOK_KODU, DEPO_KODU, TOP_GIRIS_MIK, TOP_CIKIS_MIK) VALUES ('SS1', 0, 100, 30), ('SS1', 1, 10, 0),
  ('SS2', 0, 5, 5), ('SS3', 0, 20, 0);
-- Customer list (rapor/NetCariSabitRapor.aspx): buyers and a seller in groups CG1 and CG2, with debit and credit totals.
INSERT INTO CASABIT (CARI_KOD, CARI_ISIM, CARI_TIP, CARI_ADRES, CARI_ILCE, CARI_IL, CARI_TEL, GRUP_KODU, CM_BORCT,
  CM_ALACT) VALUES
  ('C101', 'Akdeniz Yapı', 'A', 'Liman Cad. 1', 'Muratpaşa', 'Antalya', '0242 111 11 11', 'CG1', 1000, 250),
  ('C102', 'Ege Market', 'A', 'Kordon 5', 'Konak', 'İzmir', '0232 222 22 22', 'CG1', 500, 800),
  ('C103', 'Marmara Boya', 'S', 'Sanayi Sok. 9', 'Tuzla', 'İstanbul', '0216 333 33 33', 'CG2', 200, 0);
-- The admin may see the customer list (right 3).
INSERT INTO NETSIS.KULHAK VALUES ('yonetici', 49, 3, 1);
-- rapor/NetSiparisRapor.aspx, rapor/NetDetayliSiparisIcmal.aspx: orders of C001 and C002 and their deliveries. Their
-- numbers sort before S0004: a saved order takes the number after the greatest, and OrderSaveTests deletes those after S0004.
-- R0100 line 1 is half invoiced, line 2 shipped; R0101 is shipped; R0102 line 1 is shipped and invoiced in part.
TRUNCATE STHAR;
INSERT INTO SIPAMAS (FATIRS_NO, FTIRSIP, TARIH, CARI_KODU) VALUES ('R0100', 6, '2026-10-01', 'C001'),
  ('R0101', 6, '2026-10-05', 'C001'), ('R0102', 6, '2026-10-03', 'C002');
INSERT INTO SIPATRA (FISNO, STHAR_FTIRSIP, STHAR_TARIH, STHAR_ACIKLAMA, STOK_KODU, STHAR_GCMIK, STHAR_NF, STHAR_TESTAR,
  STRA_SIPKONT, STHAR_CARIKOD, STHAR_GCKOD, STHAR_HTUR) VALUES
  ('R0100', 6, '2026-10-01', 'C001', 'ST1', 10, 2, '2026-10-15', 1, 'C001', 'C', 'H'),
  ('R0100', 6, '2026-10-01', 'C001', 'ST2', 4, 1, '2026-10-15', 2, 'C001', 'C', 'H'),
  ('R0101', 6, '2026-10-05', 'C001', 'ST1', 6, 2.5, '2026-10-20', 1, 'C001', 'C', 'K'),
  ('R0102', 6, '2026-10-03', 'C002', 'ST2', 8, 1, '2026-10-10', 1, 'C002', 'C', 'H'),
  ('R0102', 6, '2026-10-03', 'C002', 'ST3', 5, 4, '2026-10-10', 2, 'C002', 'C', 'H');
INSERT INTO STHAR (FISNO, STHAR_FTIRSIP, STHAR_TARIH, STHAR_GCKOD, STHAR_ACIKLAMA, STOK_KODU, STHAR_GCMIK, STHAR_NF,
  STHAR_SIPNUM, STRA_SIPKONT) VALUES
  ('F0100', '1', '2026-10-10', 'C', 'C001', 'ST1', 4, 2, 'R0100', 1),
  ('I0100', '3', '2026-10-12', 'C', 'C001', 'ST2', 4, 1, 'R0100', 2),
  ('I0101', '3', '2026-10-22', 'C', 'C001', 'ST1', 6, 2.5, 'R0101', 1),
  ('I0102', '3', '2026-10-08', 'C', 'C002', 'ST2', 3, 1, 'R0102', 1),
  ('F0102', '1', '2026-10-11', 'C', 'C002', 'ST2', 2, 1, 'R0102', 1);
TRUNCATE FATUIRS;
INSERT INTO FATUIRS (FATIRS_NO, FTIRSIP, TARIH, CARI_KODU, BRUTTUTAR) VALUES ('F0100', '1', '2026-10-10', 'C001', 8),
  ('F0102', '1', '2026-10-11', 'C002', 2);
-- raporalimsatim.aspx: C001 bought ST2 and sold ST1 and the configured ST4 this year; a sale of last year, a movement of
-- another kind (A) and C002's sale stay out. NetCekSenetRapor.aspx: cheques taken from and given to C001 and C002.
TRUNCATE MCEK, MSEN, BCEK, BSEN;
INSERT INTO STHAR (STOK_KODU, STHAR_TARIH, STHAR_GCKOD, STHAR_HTUR, STHAR_ACIKLAMA, STHAR_GCMIK, STHAR_BF, STHAR_NF, YAPKOD) VALUES
  ('ST1', '2026-03-10', 'C', 'J', 'C001', 10, 2.5, 2.25, NULL), ('ST2', '2026-04-05', 'G', 'I', 'C001', 4, 1, 0.9, NULL),
  ('ST4', '2026-05-01', 'C', 'K', 'C001', 2, 12, 11, 'Y2'), ('ST3', '2025-12-20', 'C', 'J', 'C001', 7, 4, 4, NULL),
  ('ST3', '2026-06-01', 'C', 'A', 'C001', 9, 4, 4, NULL), ('ST3', '2026-06-02', 'C', 'J', 'C002', 5, 4, 4, NULL);
INSERT INTO MCEK VALUES ('MC1', 'Ahmet Yılmaz', '2026-02-15', 'C001', NULL, 'B', 'P', 1200),
  ('MC2', 'Mehmet Kaya', '2026-03-20', 'C001', 'C002', 'B', 'C', 800), ('MC3', 'Zeynep Ak', '2026-04-10', 'C002', NULL, 'B', 'P', 500),
  ('MC4', 'Eski Borçlu', '2025-06-01', 'C001', NULL, 'B', 'T', 300);
INSERT INTO BCEK VALUES ('BC1', 'Dalra Ltd', '2026-05-05', 'C001', 'B', 'P', 2500), ('BC2', 'Dalra Ltd', '2026-05-06', 'C002', 'B', 'P', 700);
-- NetCariKosulRapor: C001's statement under conditions K1 and K2 (800 carried over from 2025), C002's under K1.
TRUNCATE BELSALOR_CARIEXTRE, BELSALOR_CARIICMAL;
INSERT INTO BELSALOR_CARIEXTRE (CARI_KOD, KOSUL_KODU, TARIH, VADE_TARIHI, BELGE_NO, ACIKLAMA, BORC, OZELHESTUT) VALUES
  ('C001', 'K1', '2025-12-10', '2026-01-10', 'F100', 'Fatura', 1000, 900),
  ('C001', 'K2', '2025-12-20', '2025-12-20', 'T100', 'Tahsilat', 0, 100),
  ('C001', 'K1', '2026-03-01', '2026-04-01', 'F101', 'Fatura', 500, 450),
  ('C001', 'K2', '2026-03-15', '2026-03-15', 'T101', 'Tahsilat', 0, 300),
  ('C002', 'K1', '2026-05-01', '2026-06-01', 'F102', 'Fatura', 200, 200);
INSERT INTO BELSALOR_CARIICMAL VALUES
  ('C001', 'K1', 1350, '2026-02-20', 0, '2026-02-20', 1350, '2026-02-20'),
  ('C001', 'K2', 0, '2026-03-05', 400, '2026-03-05', -400, '2026-03-05'),
  ('C002', 'K1', 200, '2026-06-01', 0, '2026-06-01', 200, '2026-06-01');
-- The chart reports and the map: the admin's rights to them (8 map, 9 cheques, 10 sales, 11 customer sales, 12 open
-- accounts); the cheques' payment dates are their due dates.
INSERT INTO NETSIS.KULHAK VALUES ('yonetici', 49, 9, 1), ('yonetici', 49, 10, 1), ('yonetici', 49, 11, 1), ('yonetici', 49, 12, 1);
UPDATE MCEK SET SC_ODETRH = VADETRH;
-- Balanced-scorecard models: two shown, a table and a chart; one not shown.
TRUNCATE BSCMODELMAS, BSCMODELTRA;
INSERT INTO BSCMODELMAS VALUES ('M1', 'Satış Hedefleri', -1, 0), ('M2', 'Tahsilat', -1, 1), ('M3', 'Gizli Model', 0, 0);
INSERT INTO BSCMODELTRA VALUES ('M1', 1, 'Ciro', 1000, 800), ('M2', 1, 'Tahsilat Oranı', 100, 50), ('M3', 1, 'Gizli', 1, 1);
-- CRM: complaints go to group SKY; a priority field (a choice) and a quantity; three complaints for the summary;
-- a survey of three questions. ali and yonetici may use rights 17, 18 and 19.
INSERT INTO ENETPARAM VALUES ('CRMSKYGRUPKODU', 'SKY');
INSERT INTO NETSIS.KULHAK VALUES ('ali', 49, 17, 0), ('ali', 49, 18, 1), ('ali', 49, 19, 0), ('yonetici', 49, 17, 0),
  ('yonetici', 49, 18, 1), ('yonetici', 49, 19, 0);
TRUNCATE CRMSKYSABIT, CRMEKSAHA, CRMSKYSABITEK, CRMPARAM, CRMANKSABIT, CRMANKSORU, CRMANKSECENEK, CRMANKCEVAP;
INSERT INTO CRMEKSAHA VALUES ('ONCELIK', 'Öncelik', 0, 1, 'Düşük;Yüksek', NULL, 'H', 1), ('ADET', 'Adet', 2, 0, NULL, NULL, 'H', 2);
ALTER TABLE CRMSKYSABITEK ADD COLUMN IF NOT EXISTS ONCELIK VARCHAR(20), ADD COLUMN IF NOT EXISTS ADET INTEGER;
DROP VIEW IF EXISTS CRMSKYSABITEKR;
CREATE VIEW CRMSKYSABITEKR AS SELECT * FROM CRMSKYSABIT NATURAL LEFT JOIN CRMSKYSABITEK;
INSERT INTO CRMPARAM VALUES (5);
INSERT INTO CRMSKYSABIT (SIKAYET_KODU, CARI_KOD, SIKAYET_TARIHI, KONU, DURUMU) VALUES
  ('SKY000000000001', 'C002', CURRENT_DATE - 10, 'Geç teslim', 'A'), ('SKY000000000002', 'C002', CURRENT_DATE - 2, 'Eksik', 'A'),
  ('SKY000000000003', 'C002', CURRENT_DATE - 20, 'Kırık', 'K');
INSERT INTO CRMANKSABIT VALUES ('ANK1', 'Memnuniyet', 'G1', 'A', 'E', NULL, NULL), ('ANK2', 'Eski Anket', 'G1', 'P', 'E', NULL, NULL);
INSERT INTO CRMANKSORU VALUES ('ANK1', 1, 'Görüşünüz', 'T'), ('ANK1', 2, 'Beğendikleriniz', 'C'), ('ANK1', 3, 'Puanınız', 'R');
INSERT INTO CRMANKSECENEK VALUES ('ANK1', 2, 'F', 'Fiyat'), ('ANK1', 2, 'H', 'Hız'), ('ANK1', 3, '1', 'Kötü'), ('ANK1', 3, '5', 'İyi');
-- Jobs: a query job and a script job for users who are not admins, a job for admins only, one out of date.
TRUNCATE NETSIS.NETSISJOB, MODUL, PROGRAM;
INSERT INTO NETSIS.NETSISJOB VALUES
  (1, 7, 'SELECT CARI_KOD, CARI_ISIM FROM CASABIT WHERE CARI_KOD IN (''C001'', ''C002'') ORDER BY CARI_KOD', 0, 0, 0, 0, 0, NULL, 'Cariler', NULL, NULL),
  (2, 6, 'Mesaj = "Yeni kampanya"', 1, 0, 1, 5, 2, 'SELECT 1 FROM ENETKULLANICI WHERE KULLANICINO = @p0 AND ADMIN = ''H''', 'Duyuru', NULL, NULL),
  (3, 7, 'SELECT 1', 2, 0, 0, 0, 1, NULL, 'Yönetici İşi', NULL, NULL),
  (4, 7, 'SELECT ''Un & Şeker'' AS URUN', 0, 0, 0, 0, 0, NULL, 'Eski İş', '2020-01-01', '2020-12-31');
-- Workflow: two purchase-order records waiting for the admin; order A0001 waits under record 1.
INSERT INTO MODUL VALUES (1, 100);
INSERT INTO PROGRAM VALUES (1, 7, 101);
INSERT INTO NETSIS.MESAJ VALUES (0, 100, 'Stok'), (0, 101, 'Alış Siparişi');
INSERT INTO NETSIS.ISAKIS (ONAYNUMARASI, MODUL_NO, PROGRAM_NO, ONAYLAYAN, DURUM, DBOPTYPE, ILKACIKLAMA, YOLACIKLAMA) VALUES
  (1, 1, 7, 2, 'B', 'I', 'Alış siparişi A0001', 'Satın alma'), (2, 1, 7, 2, 'B', 'U', 'Alış siparişi A0002', 'Satın alma');
INSERT INTO SIPAMAS (FATIRS_NO, FTIRSIP, TARIH, CARI_KODU, ONAYNUM) VALUES ('A0001', 7, '2026-12-01', 'C002', 1), ('A0002', 7, '2026-12-02', 'C002', 2);
INSERT INTO SIPATRA (FISNO, STHAR_FTIRSIP, STHAR_TARIH, STHAR_ACIKLAMA, STOK_KODU, STHAR_GCMIK) VALUES
  ('A0001', 7, '2026-12-01', 'C002', 'ST1', 50), ('A0002', 7, '2026-12-02', 'C002', 'ST2', 20);
-- The portal: a chart, an HTML, a page and a project portlet; ali placed the chart and the HTML one.
TRUNCATE ENETPORTLET, ENETPORTLETTRA RESTART IDENTITY;
INSERT INTO ENETPORTLET VALUES ('P-GRAFIK', 'Siparişler', 'G', NULL, 'Sipariş Sayısı', 0, 'SELECT COUNT(*) FROM SIPAMAS'),
  ('P-HTML', 'Duyuru', 'H', '<b>Hoş geldiniz</b>', NULL, 0, NULL), ('P-SIKAYET', 'Şikayetler', 'S', '../NetCrm/NetSkyMrk.aspx', NULL, 0, NULL),
  ('P-PROJE', 'Proje', 'S', '../Portlet/FrmPortProje.aspx', NULL, 0, NULL);
INSERT INTO ENETPORTLETTRA (KULLANICIADI, PORTLETGUID, P_LEFT, P_TOP, P_WIDTH, P_HEIGHT) VALUES
  ('ALI', 'P-GRAFIK', 10, 20, 300, 200), ('ALI', 'P-HTML', 320, 20, 250, 150);
TRUNCATE PRJKUMULEMAS, PRJKUMULETRA, TMPPRJKUMULE;
INSERT INTO PRJKUMULEMAS VALUES ('R1', -1), ('R2', 0);
INSERT INTO PRJKUMULETRA VALUES ('R1', 1, 0, 'Malzeme'), ('R1', 2, 1, 'İşçilik');
INSERT INTO TMPPRJKUMULE VALUES ('R1', 1, 1000, 10, 50), ('R1', 2, 400, 4, 20);
-- Exchange rates: the dollar on three days.
TRUNCATE NETSIS.DOVIZ, NETSIS.KUR;
INSERT INTO NETSIS.KUR VALUES (1, 'USD');
INSERT INTO NETSIS.DOVIZ VALUES (1, '2026-12-01', 34.1, 34.2, 34, 34.3), (1, '2026-12-02', 34.5, 34.6, 34.4, 34.7),
  (1, '2026-12-03', 34.8, 34.9, 34.7, 35);
