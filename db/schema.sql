SET NAMES utf8mb4;

-- operators; sz1..sz16 are per-page grid page sizes, kd1..kd3 grid panel widths, cs a saved report period
CREATE TABLE `USER` (
  USERID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  USERNAME VARCHAR(50) NOT NULL DEFAULT '',
  `PASSWORD` VARCHAR(50) NOT NULL DEFAULT '',
  rolename VARCHAR(50) NOT NULL DEFAULT '',
  ROLEID INT NOT NULL DEFAULT 0,
  Depart_id VARCHAR(50) NOT NULL DEFAULT '',
  Depart_name VARCHAR(50) NOT NULL DEFAULT '',
  DEPARTJB INT NOT NULL DEFAULT 0,
  DEPARTFL INT NOT NULL DEFAULT 0,
  sz1 INT NOT NULL DEFAULT 10, sz2 INT NOT NULL DEFAULT 10, sz3 INT NOT NULL DEFAULT 10, sz4 INT NOT NULL DEFAULT 10,
  sz5 INT NOT NULL DEFAULT 10, sz6 INT NOT NULL DEFAULT 10, sz7 INT NOT NULL DEFAULT 10, sz8 INT NOT NULL DEFAULT 10,
  sz9 INT NOT NULL DEFAULT 10, sz10 INT NOT NULL DEFAULT 10, sz11 INT NOT NULL DEFAULT 10, sz12 INT NOT NULL DEFAULT 10,
  sz13 INT NOT NULL DEFAULT 10, sz14 INT NOT NULL DEFAULT 10, sz15 INT NOT NULL DEFAULT 10, sz16 INT NOT NULL DEFAULT 10,
  kd1 INT NOT NULL DEFAULT 1000, kd2 INT NOT NULL DEFAULT 1000, kd3 INT NOT NULL DEFAULT 1000,
  cs VARCHAR(100) NOT NULL DEFAULT '',
  KEY ix_user_name (USERNAME)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE `ROLE` (
  ROLEID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ROLENAME VARCHAR(50) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

-- menu tree: MODULE_FATHERID 0 = group; MODULE_CS = page code put into Session["module_cs"]
CREATE TABLE `MODULE` (
  MODULEID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  MODULE_NAME VARCHAR(50) NOT NULL DEFAULT '',
  MODULE_FATHERID INT NULL DEFAULT 0,
  MODULE_IMAGE VARCHAR(255) NOT NULL DEFAULT '',
  MODULE_URL VARCHAR(255) NOT NULL DEFAULT '',
  MODULE_CS VARCHAR(50) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

-- column order ID, ROLEID, MODULEID is relied on (ItemArray[2])
CREATE TABLE `Authority` (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ROLEID INT NOT NULL DEFAULT 0,
  MODULEID INT NOT NULL DEFAULT 0,
  KEY ix_auth_role (ROLEID)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE `logs` (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  username VARCHAR(50) NOT NULL DEFAULT '',
  departname VARCHAR(50) NOT NULL DEFAULT '',
  active_log VARCHAR(255) NOT NULL DEFAULT '',
  departid VARCHAR(50) NOT NULL DEFAULT '',
  departjb INT NOT NULL DEFAULT 0,
  departfl INT NOT NULL DEFAULT 0,
  logtime DATETIME NULL DEFAULT NULL
) DEFAULT CHARSET=utf8mb4;

-- one row: company data and the registration codes zc1/zc2
CREATE TABLE `ParamInfo` (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  DepName VARCHAR(100) NOT NULL DEFAULT '',
  ServiceTel VARCHAR(50) NOT NULL DEFAULT '',
  Address VARCHAR(255) NOT NULL DEFAULT '',
  ggxx TEXT NOT NULL DEFAULT '',
  zc1 VARCHAR(255) NOT NULL DEFAULT '',
  zc2 VARCHAR(255) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

-- one row: system flags ('1'/'0', sfxs '√'/''), minimum balance, late fee ratio per day and free days, tier adjustments
CREATE TABLE `tscssz` (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  sfdy VARCHAR(10) NOT NULL DEFAULT '0',
  sftd VARCHAR(10) NOT NULL DEFAULT '0',
  sfyl VARCHAR(10) NOT NULL DEFAULT '0',
  zdye DECIMAL(18,2) NOT NULL DEFAULT 0,
  znjbl DECIMAL(18,4) NOT NULL DEFAULT 0,
  znjts INT NOT NULL DEFAULT 0,
  sfxs VARCHAR(10) NOT NULL DEFAULT '',
  rkjs INT NOT NULL DEFAULT 0,
  tzl DECIMAL(18,2) NOT NULL DEFAULT 0,
  jmysl DECIMAL(18,2) NOT NULL DEFAULT 0,
  hbjj DECIMAL(18,2) NOT NULL DEFAULT 0
) DEFAULT CHARSET=utf8mb4;

-- drop-down values: cslb = category (区域, 抄表员, 抄本号), csmc = value
CREATE TABLE `cssz` (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cslb VARCHAR(50) NOT NULL DEFAULT '',
  csmc VARCHAR(100) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

-- water rates per use type: tier thresholds highnum/highnum1, tier prices, sewage price, statistics class, late fee type
CREATE TABLE `rate` (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  yslx VARCHAR(50) NOT NULL DEFAULT '',
  tjlb VARCHAR(50) NOT NULL DEFAULT '',
  highnum DECIMAL(18,2) NOT NULL DEFAULT 0,
  unitprice1 DECIMAL(18,2) NOT NULL DEFAULT 0,
  highnum1 DECIMAL(18,2) NOT NULL DEFAULT 0,
  unitprice2 DECIMAL(18,2) NOT NULL DEFAULT 0,
  unitprice3 DECIMAL(18,2) NOT NULL DEFAULT 0,
  wsunitprice DECIMAL(18,2) NOT NULL DEFAULT 0,
  znjlx VARCHAR(50) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

-- other charges added to each reading: qtlx 固定 / 水费*比例 / 水量*比例, qy 启用
CREATE TABLE `qtprice` (
  qtid INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  qtname VARCHAR(50) NOT NULL DEFAULT '',
  qtprice DECIMAL(18,4) NOT NULL DEFAULT 0,
  qtlx VARCHAR(50) NOT NULL DEFAULT '',
  qy VARCHAR(10) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

-- customers (no column may share a name with data's or sbinfo's filter columns: they are joined unqualified;
-- gxfl is in both client and data, so the pages filter it as client.gxfl)
CREATE TABLE `client` (
  useraccount VARCHAR(50) NOT NULL PRIMARY KEY,
  username VARCHAR(100) NOT NULL DEFAULT '',
  rks INT NOT NULL DEFAULT 0,
  tel VARCHAR(50) NOT NULL DEFAULT '',
  address VARCHAR(255) NOT NULL DEFAULT '',
  typeid VARCHAR(50) NOT NULL DEFAULT '',
  areaid VARCHAR(50) NOT NULL DEFAULT '',
  readoperid VARCHAR(50) NOT NULL DEFAULT '',
  cbh VARCHAR(50) NOT NULL DEFAULT '',
  yh VARCHAR(100) NOT NULL DEFAULT '',
  sbkj VARCHAR(50) NOT NULL DEFAULT '',
  jbr VARCHAR(50) NOT NULL DEFAULT '',
  fzr VARCHAR(50) NOT NULL DEFAULT '',
  zl1 VARCHAR(10) NOT NULL DEFAULT '',
  zl2 VARCHAR(10) NOT NULL DEFAULT '',
  zl3 VARCHAR(10) NOT NULL DEFAULT '',
  jhrq DATETIME NULL DEFAULT NULL,
  qyrq DATETIME NULL DEFAULT NULL,
  xcc VARCHAR(10) NOT NULL DEFAULT '0',
  bz VARCHAR(255) NOT NULL DEFAULT '',
  jtlx VARCHAR(50) NOT NULL DEFAULT '',
  sfpk VARCHAR(10) NOT NULL DEFAULT '',
  sfycsf VARCHAR(10) NOT NULL DEFAULT '',
  gxfl VARCHAR(10) NOT NULL DEFAULT '',
  unitprice1 DECIMAL(18,2) NOT NULL DEFAULT 0,
  hightnum DECIMAL(18,2) NOT NULL DEFAULT 0,
  unitprice2 DECIMAL(18,2) NOT NULL DEFAULT 0,
  highnum1 DECIMAL(18,2) NOT NULL DEFAULT 0,
  unitprice3 DECIMAL(18,2) NOT NULL DEFAULT 0,
  wsunitprice DECIMAL(18,2) NOT NULL DEFAULT 0,
  znjlx VARCHAR(50) NOT NULL DEFAULT '',
  ycf DECIMAL(18,2) NOT NULL DEFAULT 0,
  gwt VARCHAR(255) NOT NULL DEFAULT '',
  gwtbj VARCHAR(10) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

-- meters; status 正常/停用/定量, defaultnum = last reading, ysdl = fixed monthly quantity, zdysl = minimum billed quantity
CREATE TABLE `sbinfo` (
  sbinfoid VARCHAR(50) NOT NULL PRIMARY KEY,
  suseraccount VARCHAR(50) NOT NULL DEFAULT '',
  cj VARCHAR(100) NOT NULL DEFAULT '',
  sbgg VARCHAR(50) NOT NULL DEFAULT '',
  ccbh VARCHAR(50) NOT NULL DEFAULT '',
  bsh VARCHAR(50) NOT NULL DEFAULT '',
  qfh VARCHAR(50) NOT NULL DEFAULT '',
  yslb VARCHAR(50) NOT NULL DEFAULT '',
  sbwz VARCHAR(50) NOT NULL DEFAULT '',
  status VARCHAR(20) NOT NULL DEFAULT '',
  sbkjid VARCHAR(50) NOT NULL DEFAULT '',
  defaultnum INT NOT NULL DEFAULT 0,
  ysdl INT NOT NULL DEFAULT 0,
  zdysl INT NOT NULL DEFAULT 0,
  zdlc INT NOT NULL DEFAULT 0,
  jdrq VARCHAR(20) NOT NULL DEFAULT '',
  ssyear VARCHAR(10) NOT NULL DEFAULT '',
  ssmonth VARCHAR(10) NOT NULL DEFAULT '',
  KEY ix_sbinfo_user (suseraccount)
) DEFAULT CHARSET=utf8mb4;

-- meter readings and their charges; rid = 'd'+year+month+meter, ispay '' = unpaid / '已缴', jid = payment id
CREATE TABLE `data` (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  rid VARCHAR(100) NOT NULL DEFAULT '',
  accountid VARCHAR(50) NOT NULL DEFAULT '',
  accountname VARCHAR(100) NOT NULL DEFAULT '',
  dsbinfoid VARCHAR(50) NOT NULL DEFAULT '',
  writedate VARCHAR(20) NOT NULL DEFAULT '',
  beginnum INT NOT NULL DEFAULT 0,
  endnum INT NOT NULL DEFAULT 0,
  syear VARCHAR(10) NOT NULL DEFAULT '',
  smonth VARCHAR(10) NOT NULL DEFAULT '',
  oper VARCHAR(50) NOT NULL DEFAULT '',
  typename VARCHAR(50) NOT NULL DEFAULT '',
  readoper VARCHAR(50) NOT NULL DEFAULT '',
  gxfl VARCHAR(10) NOT NULL DEFAULT '',
  ispay VARCHAR(10) NOT NULL DEFAULT '',
  unitprice1 DECIMAL(18,2) NOT NULL DEFAULT 0,
  unitprice2 DECIMAL(18,2) NOT NULL DEFAULT 0,
  highnum DECIMAL(18,2) NOT NULL DEFAULT 0,
  highnum1 DECIMAL(18,2) NOT NULL DEFAULT 0,
  unitprice3 DECIMAL(18,2) NOT NULL DEFAULT 0,
  wsunitprice DECIMAL(18,2) NOT NULL DEFAULT 0,
  rsfpk VARCHAR(10) NOT NULL DEFAULT '',
  rjtlx VARCHAR(50) NOT NULL DEFAULT '',
  ytfy DECIMAL(18,2) NOT NULL DEFAULT 0,
  wsje DECIMAL(18,2) NOT NULL DEFAULT 0,
  tjlb VARCHAR(50) NOT NULL DEFAULT '',
  qt VARCHAR(1000) NOT NULL DEFAULT '',
  qtprice DECIMAL(18,2) NOT NULL DEFAULT 0,
  adress VARCHAR(255) NOT NULL DEFAULT '',
  areaname VARCHAR(50) NOT NULL DEFAULT '',
  ysl1 DECIMAL(18,2) NOT NULL DEFAULT 0,
  ysl2 DECIMAL(18,2) NOT NULL DEFAULT 0,
  ysl3 DECIMAL(18,2) NOT NULL DEFAULT 0,
  ysl INT NOT NULL DEFAULT 0,
  sje1 DECIMAL(18,2) NOT NULL DEFAULT 0,
  sje2 DECIMAL(18,2) NOT NULL DEFAULT 0,
  sje3 DECIMAL(18,2) NOT NULL DEFAULT 0,
  sje DECIMAL(18,2) NOT NULL DEFAULT 0,
  jm DECIMAL(18,2) NOT NULL DEFAULT 0,
  jmbz VARCHAR(255) NOT NULL DEFAULT '',
  znjlx VARCHAR(50) NOT NULL DEFAULT '',
  pjunitprice DECIMAL(18,4) NOT NULL DEFAULT 0,
  xcc VARCHAR(10) NOT NULL DEFAULT '',
  jid VARCHAR(100) NOT NULL DEFAULT '',
  KEY ix_data_rid (rid),
  KEY ix_data_account (accountid),
  KEY ix_data_period (syear, smonth)
) DEFAULT CHARSET=utf8mb4;

-- other charges per reading (qrid = data.rid, sfdd 托收) or taken alone (sfdd 单独)
CREATE TABLE `qtdata` (
  qid INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  qrid VARCHAR(100) NOT NULL DEFAULT '',
  qaccount VARCHAR(50) NOT NULL DEFAULT '',
  qaccountname VARCHAR(100) NOT NULL DEFAULT '',
  qprice DECIMAL(18,2) NOT NULL DEFAULT 0,
  qname VARCHAR(50) NOT NULL DEFAULT '',
  qispay VARCHAR(10) NOT NULL DEFAULT '',
  qdate VARCHAR(20) NOT NULL DEFAULT '',
  sfdd VARCHAR(10) NOT NULL DEFAULT '',
  qsyear VARCHAR(10) NOT NULL DEFAULT '',
  qsmonth VARCHAR(10) NOT NULL DEFAULT '',
  qjdate DATETIME NULL DEFAULT NULL,
  qoper VARCHAR(50) NOT NULL DEFAULT '',
  bz VARCHAR(255) NOT NULL DEFAULT '',
  KEY ix_qtdata_qrid (qrid)
) DEFAULT CHARSET=utf8mb4;

-- payments (one per receipt, mpayid) and their lines (payid = mpayid, oriid = data.rid)
CREATE TABLE `paymaster` (
  mid INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  accountid VARCHAR(50) NOT NULL DEFAULT '',
  mpaytime DATETIME NULL DEFAULT NULL,
  mpayid VARCHAR(100) NOT NULL DEFAULT '',
  moper VARCHAR(50) NOT NULL DEFAULT '',
  payprice DECIMAL(18,2) NOT NULL DEFAULT 0,
  dx VARCHAR(255) NOT NULL DEFAULT '',
  sjprice DECIMAL(18,2) NOT NULL DEFAULT 0,
  KEY ix_paymaster_payid (mpayid)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE `paydetail` (
  did INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  payid VARCHAR(100) NOT NULL DEFAULT '',
  paytime DATETIME NULL DEFAULT NULL,
  oriid VARCHAR(100) NOT NULL DEFAULT '',
  znj DECIMAL(18,2) NOT NULL DEFAULT 0,
  jffs VARCHAR(20) NOT NULL DEFAULT '',
  hjje DECIMAL(18,2) NOT NULL DEFAULT 0,
  KEY ix_paydetail_payid (payid)
) DEFAULT CHARSET=utf8mb4;

-- prepaid balance movements: lx 预存 / 结转
CREATE TABLE `ycmx` (
  ycid INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  user_id VARCHAR(50) NOT NULL DEFAULT '',
  user_name VARCHAR(100) NOT NULL DEFAULT '',
  ycdate DATETIME NULL DEFAULT NULL,
  lastpayid VARCHAR(100) NOT NULL DEFAULT '',
  ycje DECIMAL(18,2) NOT NULL DEFAULT 0,
  lx VARCHAR(20) NOT NULL DEFAULT '',
  scye DECIMAL(18,2) NOT NULL DEFAULT 0,
  bcye DECIMAL(18,2) NOT NULL DEFAULT 0,
  yjfy DECIMAL(18,2) NOT NULL DEFAULT 0,
  sjfy DECIMAL(18,2) NOT NULL DEFAULT 0,
  yoper VARCHAR(50) NOT NULL DEFAULT '',
  bz VARCHAR(255) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

-- company staff
CREATE TABLE `gsryxx` (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  name VARCHAR(50) NOT NULL DEFAULT '',
  idcode VARCHAR(50) NOT NULL DEFAULT '',
  xl VARCHAR(50) NOT NULL DEFAULT '',
  tel VARCHAR(50) NOT NULL DEFAULT '',
  email VARCHAR(100) NOT NULL DEFAULT '',
  address VARCHAR(255) NOT NULL DEFAULT '',
  bm VARCHAR(50) NOT NULL DEFAULT '',
  zw VARCHAR(50) NOT NULL DEFAULT '',
  sex VARCHAR(10) NOT NULL DEFAULT '',
  bz TEXT NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

-- installation / repair requests
CREATE TABLE `bzwx` (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  sqname VARCHAR(100) NOT NULL DEFAULT '',
  lxr VARCHAR(50) NOT NULL DEFAULT '',
  tel VARCHAR(50) NOT NULL DEFAULT '',
  email VARCHAR(100) NOT NULL DEFAULT '',
  sqaddress VARCHAR(255) NOT NULL DEFAULT '',
  sqarea VARCHAR(50) NOT NULL DEFAULT '',
  sqlb VARCHAR(50) NOT NULL DEFAULT '',
  sqsj DATETIME NULL DEFAULT NULL,
  sqyy TEXT NOT NULL DEFAULT '',
  fzr VARCHAR(50) NOT NULL DEFAULT '',
  jgsj DATETIME NULL DEFAULT NULL,
  jgqk VARCHAR(50) NOT NULL DEFAULT '',
  jgxj TEXT NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

-- customer maintenance / change records
CREATE TABLE `whbg` (
  id1 INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  wuseraccount VARCHAR(50) NOT NULL DEFAULT '',
  sy TEXT NOT NULL DEFAULT '',
  gsjbr VARCHAR(50) NOT NULL DEFAULT '',
  sj VARCHAR(20) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

-- charge reports (sfmx): list and detail rows (bj = bbname)
CREATE TABLE `srbblb` (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  bbname VARCHAR(100) NOT NULL DEFAULT '',
  syear VARCHAR(10) NOT NULL DEFAULT '',
  smonth VARCHAR(10) NOT NULL DEFAULT '',
  bblb VARCHAR(50) NOT NULL DEFAULT '',
  lastdate DATETIME NULL DEFAULT NULL,
  oper VARCHAR(50) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE `srbbmx` (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  bj VARCHAR(100) NOT NULL DEFAULT '',
  syear VARCHAR(10) NOT NULL DEFAULT '',
  smonth VARCHAR(10) NOT NULL DEFAULT '',
  yslx VARCHAR(50) NOT NULL DEFAULT '',
  ysl DECIMAL(18,2) NOT NULL DEFAULT 0,
  sje DECIMAL(18,2) NOT NULL DEFAULT 0,
  wsje DECIMAL(18,2) NOT NULL DEFAULT 0,
  qtje DECIMAL(18,2) NOT NULL DEFAULT 0,
  jm DECIMAL(18,2) NOT NULL DEFAULT 0,
  ysje DECIMAL(18,2) NOT NULL DEFAULT 0,
  ssje DECIMAL(18,2) NOT NULL DEFAULT 0,
  qjje DECIMAL(18,2) NOT NULL DEFAULT 0,
  KEY ix_srbbmx_bj (bj)
) DEFAULT CHARSET=utf8mb4;

-- daily business reports (yybb): list and per-operator detail rows (ybj = bbname)
CREATE TABLE `yybblb` (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  bbname VARCHAR(100) NOT NULL DEFAULT '',
  bbdate DATETIME NULL DEFAULT NULL,
  lastdate DATETIME NULL DEFAULT NULL,
  bboper VARCHAR(50) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE `yybbmx` (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ybj VARCHAR(100) NOT NULL DEFAULT '',
  ydate DATETIME NULL DEFAULT NULL,
  yoper VARCHAR(50) NOT NULL DEFAULT '',
  ysje DECIMAL(18,2) NOT NULL DEFAULT 0,
  ywsje DECIMAL(18,2) NOT NULL DEFAULT 0,
  yqtje DECIMAL(18,2) NOT NULL DEFAULT 0,
  yznj DECIMAL(18,2) NOT NULL DEFAULT 0,
  yjm DECIMAL(18,2) NOT NULL DEFAULT 0,
  yjje DECIMAL(18,2) NOT NULL DEFAULT 0,
  sjje DECIMAL(18,2) NOT NULL DEFAULT 0,
  yycf DECIMAL(18,2) NOT NULL DEFAULT 0,
  yddqt DECIMAL(18,2) NOT NULL DEFAULT 0,
  yhj DECIMAL(18,2) NOT NULL DEFAULT 0,
  KEY ix_yybbmx_ybj (ybj)
) DEFAULT CHARSET=utf8mb4;

-- seed rows

INSERT INTO `ParamInfo` (DepName, ServiceTel, Address, ggxx, zc1, zc2) VALUES
  ('示例自来水公司', '0000-12345678', '示例市人民路1号', '欢迎使用营业收费系统。', '', '');

INSERT INTO `tscssz` (sfdy, sftd, sfyl, zdye, znjbl, znjts, sfxs, rkjs, tzl, jmysl, hbjj) VALUES
  ('1', '0', '0', 0, 0.003, 30, '', 4, 3, 5, 0.2);

-- role 2 exists because qxsz.aspx reads the second role row on load
INSERT INTO `ROLE` (ROLEID, ROLENAME) VALUES (1, '系统管理员'), (2, '操作员');

INSERT INTO `USER` (USERID, USERNAME, `PASSWORD`, rolename, ROLEID, Depart_id, Depart_name, DEPARTJB, DEPARTFL,
  sz1, sz2, sz3, sz4, sz5, sz6, sz7, sz8, sz9, sz10, sz11, sz12, sz13, sz14, sz15, sz16, kd1, kd2, kd3, cs) VALUES
  (1, 'admin', 'admin', '系统管理员', 1, '001', '营业科', 1, 0,
  10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 1000, 1000, 1000, '');

INSERT INTO `MODULE` (MODULEID, MODULE_NAME, MODULE_FATHERID, MODULE_IMAGE, MODULE_URL, MODULE_CS) VALUES
  (1, '系统管理', 0, '', '', ''),
  (2, '基本信息', 0, '', '', ''),
  (3, '用户档案', 0, '', '', ''),
  (4, '抄表录入', 0, '', '', ''),
  (5, '缴费管理', 0, '', '', ''),
  (6, '统计查询', 0, '', '', ''),
  (7, '报装维修', 0, '', '', ''),
  (8, '登录日志', 1, '', 'module/xtgl/dlrz.aspx', 'dlrz.aspx'),
  (9, '权限设置', 1, '', 'module/xtgl/qxsz.aspx', 'qxsz.aspx'),
  (10, '软件注册', 1, '', 'module/xtgl/rjzc.aspx', 'rjzc.aspx'),
  (11, '修改密码', 1, '', 'module/xtgl/xgmm.aspx', 'xgmm.aspx'),
  (12, '用户管理', 1, '', 'module/xtgl/yhgl.aspx', 'yhgl.aspx'),
  (13, '公司人员', 2, '', 'module/jbxx/gsryxx.aspx', 'gsryxx.aspx'),
  (14, '参数设置', 2, '', 'module/jbxx/cssz.aspx', 'cssz.aspx'),
  (15, '客户资料', 3, '', 'module/yhda/khzl.aspx', 'khzl.aspx'),
  (16, '批量修改', 3, '', 'module/yhda/plxg.aspx', 'khzl.aspx'),
  (17, '维护变更', 3, '', 'module/yhda/whbg.aspx', 'whbg.aspx'),
  (18, '抄表录入', 4, '', 'module/cblr/cblr.aspx', 'cblr.aspx'),
  (19, '批量录入', 4, '', 'module/cblr/pllr.aspx', 'pllr.aspx'),
  (20, '查看缴费', 5, '', 'module/jfgl/ckjf.aspx', 'ckjf.aspx'),
  (21, '批量缴费', 5, '', 'module/jfgl/pljf.aspx', 'pljf.aspx'),
  (22, '打印通知单', 5, '', 'module/jfgl/dyjftzd.aspx', 'dyjftzd.aspx'),
  (23, '发票补打作废', 5, '', 'module/jfgl/fpbdzf.aspx', 'fpbdzf.aspx'),
  (24, '其它收入', 5, '', 'module/jfgl/qtsr.aspx', 'qtsr.aspx'),
  (25, '预存收费', 5, '', 'module/jfgl/ycsf.aspx', 'ycsf.aspx'),
  (26, '收费明细', 6, '', 'module/tjcx/sfmx.aspx', 'sfmx.aspx'),
  (27, '营业报表', 6, '', 'module/tjcx/yybb.aspx', 'yybb.aspx'),
  (28, '报装维修', 7, '', 'module/bzwx/bzwx.aspx', 'bzwx.aspx');

INSERT INTO `Authority` (ROLEID, MODULEID) SELECT 1, MODULEID FROM `MODULE` ORDER BY MODULEID;

INSERT INTO `cssz` (cslb, csmc) VALUES
  ('区域', '一区'), ('区域', '二区'), ('区域', '三区'),
  ('抄表员', '张三'), ('抄表员', '李四'),
  ('抄本号', '001'), ('抄本号', '002');

INSERT INTO `rate` (yslx, tjlb, highnum, unitprice1, highnum1, unitprice2, unitprice3, wsunitprice, znjlx) VALUES
  ('居民生活用水', '居民用水', 15, 2.50, 25, 3.75, 5.00, 0.95, '水费X天数X比例'),
  ('行政事业用水', '非居民用水', 10000, 3.40, 20000, 3.40, 3.40, 1.20, '费用X天数X比例'),
  ('工商业用水', '非居民用水', 10000, 4.20, 20000, 4.20, 4.20, 1.40, '费用X天数X比例'),
  ('特种行业用水', '特种用水', 10000, 12.00, 20000, 12.00, 12.00, 1.80, '费用X天数X比例');
