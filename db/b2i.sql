-- The B2I database on MariaDB (in place of SQL Server): tables, parameter lists, offices and a small
-- sample of policies around today's date. Load it as root: mysql -uroot < db/b2i.sql
DROP DATABASE IF EXISTS b2i;
CREATE DATABASE b2i CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'b2i'@'localhost' IDENTIFIED BY 'b2i';
GRANT ALL ON b2i.* TO 'b2i'@'localhost';
USE b2i;

-- Policies. Dates are yyyyMMdd text; IIDREMARK is shown on no screen.
CREATE TABLE IID (
  IIDCORPNO VARCHAR(4) NOT NULL, IIDPRODNO VARCHAR(5) NOT NULL, IIDSLIPNO VARCHAR(30) NOT NULL,
  IIDPROCOD VARCHAR(2) NOT NULL, IIDCITYNO VARCHAR(2), IIDRESPNO VARCHAR(30), IIDDATE VARCHAR(8),
  IIDSIGNNO VARCHAR(30), IIDUNTNO VARCHAR(10), IIDSTATUS VARCHAR(2), IIDCERTYP1 VARCHAR(2),
  IIDCERNO1 VARCHAR(30), IIDNAME1 VARCHAR(60), IIDRELAT VARCHAR(2), IIDCERTYP2 VARCHAR(2),
  IIDCERNO2 VARCHAR(30), IIDNAME2 VARCHAR(60), IIDAMT VARCHAR(15), IIDBILAMT VARCHAR(15),
  IIDMOD VARCHAR(2), IIDTYPE VARCHAR(2), IIDEXPDATE VARCHAR(8), IIDBEGDATE VARCHAR(8),
  IIDENDDATE VARCHAR(8), IIDACCNO VARCHAR(30), IIDBRNO VARCHAR(10), IIDTLID VARCHAR(10),
  IIDAGENTNO VARCHAR(20), IIDFEEAMT VARCHAR(15), IIDREMARK VARCHAR(60), IIDPRODTYPE VARCHAR(2),
  IIDNUMS VARCHAR(5), IIDRECFLG VARCHAR(1),
  PRIMARY KEY (IIDCORPNO, IIDPRODNO, IIDSLIPNO, IIDPROCOD)
);

-- Customers.
CREATE TABLE ICM (
  ICMCERTYP VARCHAR(2) NOT NULL, ICMCERNO VARCHAR(30) NOT NULL, ICMNAME VARCHAR(60), ICMSEX VARCHAR(1),
  ICMBTHDATE VARCHAR(8), ICMWKCODE VARCHAR(2), ICMADDR1 VARCHAR(100), ICMPOSTCODE VARCHAR(6),
  ICMTEL1 VARCHAR(20), ICMTEL2 VARCHAR(20),
  PRIMARY KEY (ICMCERTYP, ICMCERNO)
);

-- Loan data of a policy.
CREATE TABLE IAI (
  CORPNO VARCHAR(4) NOT NULL, PRODUCTNO VARCHAR(5) NOT NULL, SLIPNO VARCHAR(30) NOT NULL,
  DOUSLIP VARCHAR(1), RIMIND VARCHAR(1), BARGAINNO1 VARCHAR(30), BARGAINNO2 VARCHAR(30),
  MANAGERNO VARCHAR(20), MANAGERNAME VARCHAR(60),
  PRIMARY KEY (CORPNO, PRODUCTNO, SLIPNO)
);

-- Companies and their products.
CREATE TABLE ICD (ICDCORPNO VARCHAR(4) NOT NULL PRIMARY KEY, ICDCORPNAM VARCHAR(60));
CREATE TABLE IPD (
  IPDCORPNO VARCHAR(4) NOT NULL, IPDPRODNO VARCHAR(5) NOT NULL, IPDNAME VARCHAR(60),
  PRIMARY KEY (IPDCORPNO, IPDPRODNO)
);

-- The parameter lists that the screens' lists show.
CREATE TABLE PARAMLIST (
  LISTTYPE VARCHAR(20) NOT NULL, CODE VARCHAR(10) NOT NULL, NAME VARCHAR(60),
  PRIMARY KEY (LISTTYPE, CODE)
);

-- Offices, levels 01 (head office) to 05 (branch). SQLCONDITION: province+city+branch.
CREATE TABLE ORGAN (
  ORGID VARCHAR(10) NOT NULL PRIMARY KEY, PARENTID VARCHAR(10), ORGNAME VARCHAR(60),
  ORGLEVEL VARCHAR(2), SQLCONDITION VARCHAR(60), ORDERID INT
);

-- The operation log.
CREATE TABLE OPERLOG (
  LOGID INT AUTO_INCREMENT PRIMARY KEY, LOGTIME DATETIME, USERID VARCHAR(20), LOGTYPE VARCHAR(20),
  MODULE VARCHAR(30), OPERATE VARCHAR(20), CONTENT VARCHAR(200)
);

INSERT INTO PARAMLIST VALUES
  ('CERTYP', '0', '身份证'), ('CERTYP', '1', '护照'), ('CERTYP', '2', '军官证'),
  ('IIDRELAT', '1', '本人'), ('IIDRELAT', '2', '配偶'), ('IIDRELAT', '3', '子女'), ('IIDRELAT', '4', '父母'),
  ('IIDSTATUS', '1', '有效'), ('IIDSTATUS', '2', '退保'), ('IIDSTATUS', '3', '满期'),
  ('IIDMOD', '1', '趸缴'), ('IIDMOD', '2', '年缴'), ('IIDMOD', '3', '月缴'),
  ('ICMSEX', '1', '男'), ('ICMSEX', '2', '女'),
  ('ICMWKCODE', '01', '职员'), ('ICMWKCODE', '02', '教师'), ('ICMWKCODE', '03', '医生'), ('ICMWKCODE', '04', '其他'),
  ('IAIDOUSLIP', '0', '否'), ('IAIDOUSLIP', '1', '是'),
  ('IAIRIMIND', '0', '不提醒'), ('IAIRIMIND', '1', '提醒');

INSERT INTO ICD VALUES ('0001', '中国人寿'), ('0002', '平安人寿'), ('0003', '太平洋人寿');
INSERT INTO IPD VALUES
  ('0001', '00101', '鸿利两全保险'), ('0001', '00102', '康宁终身保险'),
  ('0002', '00201', '鑫利两全保险'), ('0002', '00202', '平安福终身寿险'),
  ('0003', '00301', '盛世年金保险');

INSERT INTO ORGAN VALUES
  ('0000', NULL, '总行', '01', '', 1),
  ('1100', '0000', '北京分行', '02', '11', 2),
  ('1101', '1100', '东城支行', '03', '11+01', 3),
  ('110110', '1101', '东城营业部', '04', '11+01+110110', 4),
  ('110111', '110110', '东直门网点', '05', '11+01+110111', 5),
  ('110112', '110110', '朝阳门网点', '05', '11+01+110112', 6),
  ('1102', '1100', '西城支行', '03', '11+02', 7),
  ('110210', '1102', '西城营业部', '04', '11+02+110210', 8),
  ('110211', '110210', '西单网点', '05', '11+02+110211', 9),
  ('3100', '0000', '上海分行', '02', '31', 10),
  ('3101', '3100', '浦东支行', '03', '31+01', 11),
  ('310110', '3101', '浦东营业部', '04', '31+01+310110', 12),
  ('310111', '310110', '陆家嘴网点', '05', '31+01+310111', 13);

-- 250 policies over the five products and four branches, expiring from 10 days ago to 49 days ahead.
INSERT INTO IID
SELECT ELT(1 + seq % 5, '0001', '0001', '0002', '0002', '0003'),
       ELT(1 + seq % 5, '00101', '00102', '00201', '00202', '00301'),
       CONCAT('P', LPAD(seq, 9, '0')), LEFT(BRNO, 2), SUBSTRING(BRNO, 3, 2),
       CONCAT('R', LPAD(seq, 9, '0')), DATE_FORMAT(CURDATE() - INTERVAL 400 - seq DAY, '%Y%m%d'),
       CONCAT('T', LPAD(seq, 9, '0')), '', ELT(1 + seq % 3, '1', '2', '3'),
       '0', CONCAT('11010119800101', LPAD(seq, 4, '0')), ELT(1 + seq % 8, '张伟', '王芳', '李娜', '刘洋', '陈静', '杨军', '赵敏', '黄磊'),
       IF(seq % 2 = 0, '1', '3'), '0', IF(seq % 2 = 0, CONCAT('11010119800101', LPAD(seq, 4, '0')), CONCAT('11010120100101', LPAD(seq, 4, '0'))),
       IF(seq % 2 = 0, ELT(1 + seq % 8, '张伟', '王芳', '李娜', '刘洋', '陈静', '杨军', '赵敏', '黄磊'), ELT(1 + seq % 5, '张小明', '王小红', '李小龙', '刘小雨', '陈小东')),
       ELT(1 + seq % 6, '80', '300', '800', '3000', '8000', '20000'), ELT(1 + seq % 6, '800', '3000', '8000', '30000', '80000', '200000'),
       ELT(1 + seq % 3, '1', '2', '3'), '1', '10', DATE_FORMAT(CURDATE() - INTERVAL 399 - seq DAY, '%Y%m%d'),
       DATE_FORMAT(CURDATE() + INTERVAL seq % 60 - 10 DAY, '%Y%m%d'), CONCAT('622200', LPAD(seq, 10, '0')),
       BRNO, CONCAT('TL', seq % 7), CONCAT('A', LPAD(seq % 20, 4, '0')), ELT(1 + seq % 6, '2', '9', '24', '90', '240', '600'),
       '', '1', '1', IF(seq % 2 = 0, '1', '2')
FROM (SELECT CAST(seq AS SIGNED) AS seq, ELT(1 + seq % 4, '110111', '110112', '110211', '310111') AS BRNO FROM seq_1_to_250) AS N;

-- The applicants and the insured of those policies.
INSERT IGNORE INTO ICM
SELECT IIDCERTYP1, IIDCERNO1, IIDNAME1, ELT(1 + RIGHT(IIDSLIPNO, 1) % 2, '1', '2'), '19800101',
       ELT(1 + RIGHT(IIDSLIPNO, 1) % 4, '01', '02', '03', '04'), CONCAT('北京市东城区', RIGHT(IIDSLIPNO, 3), '号'),
       '100010', CONCAT('010-6', RIGHT(IIDSLIPNO, 7)), CONCAT('139', RIGHT(IIDSLIPNO, 8))
FROM IID;
INSERT IGNORE INTO ICM
SELECT IIDCERTYP2, IIDCERNO2, IIDNAME2, '1', '20100101', '04', CONCAT('北京市西城区', RIGHT(IIDSLIPNO, 3), '号'),
       '100032', CONCAT('010-8', RIGHT(IIDSLIPNO, 7)), ''
FROM IID;

-- Loan data of every third policy.
INSERT INTO IAI
SELECT IIDCORPNO, IIDPRODNO, IIDSLIPNO, '0', '1', CONCAT('DY', RIGHT(IIDSLIPNO, 6)), CONCAT('DK', RIGHT(IIDSLIPNO, 6)), '', '王经理'
FROM IID WHERE RIGHT(IIDSLIPNO, 6) % 3 = 0;
