-- The tables the program reads, and the query templates stored in T_DSJ_DXPTconfig.
-- Written in SQL that both SQL Server and SQLite accept.
CREATE TABLE T_DSJ_DXPTconfig (LXID INT, FLID INT, FLname NVARCHAR(2000));
CREATE TABLE T_DSJ_UserQX (UserID NVARCHAR(20), QXCode NVARCHAR(20));
CREATE TABLE T_DSJ_BTLocation (BTID INT, X INT, Y INT);
CREATE TABLE T_WLGZ_Retailer (ID NVARCHAR(20), Name NVARCHAR(50), AccountID NVARCHAR(20), WangDianID NVARCHAR(20));
CREATE TABLE T_LSS_LZMX (RetailerID NVARCHAR(20), 日期 NVARCHAR(10), 产品名称 NVARCHAR(50), 件数 INT);
CREATE TABLE T_WLM_DH (RetailerID NVARCHAR(20), 年份 NVARCHAR(4), 物流码 NVARCHAR(30), 产品名称 NVARCHAR(50), 件数 INT);
CREATE TABLE T_LSS_XGJL (RetailerID NVARCHAR(20), 操作内容 NVARCHAR(200), 操作人 NVARCHAR(20), 操作时间 NVARCHAR(19));
CREATE TABLE T_LSS_QS (RetailerID NVARCHAR(20), 单号 NVARCHAR(30), 件数 INT, 签收时间 NVARCHAR(19));
CREATE TABLE T_DNH_User (电话 NVARCHAR(20), 姓名 NVARCHAR(20), 区域 NVARCHAR(20));
CREATE TABLE T_DNH_SM (电话 NVARCHAR(20), 产品名称 NVARCHAR(50), 件数 INT, 扫码时间 NVARCHAR(19));
CREATE TABLE T_SX_Push (推送对象 NVARCHAR(50), 内容 NVARCHAR(200), 推送时间 NVARCHAR(19));
CREATE TABLE T_HY_Meeting (会议编号 NVARCHAR(20), 会议名称 NVARCHAR(50), 类型 NVARCHAR(20), 日期 NVARCHAR(10), 上报人 NVARCHAR(20));
CREATE TABLE T_HY_BM (会议编号 NVARCHAR(20), 姓名 NVARCHAR(20), 电话 NVARCHAR(20), 签到时间 NVARCHAR(19));

INSERT INTO T_DSJ_BTLocation VALUES (1, 39, 56), (2, 320, 56), (3, 600, 56), (4, 874, 56), (5, 39, 159), (6, 320, 159);

INSERT INTO T_DSJ_DXPTconfig VALUES
(0, 3, 'SELECT COUNT(*) FROM T_DSJ_UserQX WHERE UserID=''{0}'' AND QXCode=''{1}'''),
(0, 5, 'SELECT X, Y FROM T_DSJ_BTLocation WHERE BTID={0}'),
(50, 15, 'SELECT 日期, 产品名称, 件数 FROM T_LSS_LZMX WHERE RetailerID=''{0}'''),
(50, 16, 'SELECT r.ID AS 零售商编号, r.Name AS 零售商名称, SUM(m.件数) AS 累转件数 FROM T_WLGZ_Retailer r JOIN T_LSS_LZMX m ON m.RetailerID=r.ID WHERE r.AccountID=''{0}'' AND r.WangDianID=''{1}'' GROUP BY r.ID, r.Name'),
(35, 29, 'SELECT 物流码, 产品名称, 件数 FROM T_WLM_DH WHERE RetailerID=''{0}'' AND 年份=''{1}'''),
(31, 23, 'SELECT 操作内容, 操作人, 操作时间 FROM T_LSS_XGJL WHERE RetailerID=''{0}'''),
(60, 1, 'SELECT u.姓名, s.电话, s.产品名称, s.件数, s.扫码时间 FROM T_DNH_SM s JOIN T_DNH_User u ON u.电话=s.电话'),
(60, 2, 'SELECT 姓名, 电话, 区域 FROM T_DNH_User'),
(60, 3, 'SELECT 推送对象, 内容, 推送时间 FROM T_SX_Push'),
(60, 4, 'SELECT r.Name AS 零售商名称, q.单号, q.件数, q.签收时间 FROM T_LSS_QS q JOIN T_WLGZ_Retailer r ON r.ID=q.RetailerID'),
(60, 5, 'SELECT u.区域, COUNT(*) AS 扫码次数, SUM(s.件数) AS 件数 FROM T_DNH_SM s JOIN T_DNH_User u ON u.电话=s.电话 GROUP BY u.区域'),
(60, 6, 'SELECT 产品名称, SUM(件数) AS 件数 FROM T_DNH_SM GROUP BY 产品名称'),
(61, 1, 'SELECT 会议编号, 会议名称, 类型, 日期, 上报人 FROM T_HY_Meeting'),
(61, 2, 'SELECT 会议编号, 姓名, 电话, 签到时间 FROM T_HY_BM WHERE 签到时间 IS NOT NULL'),
(61, 3, 'SELECT 会议编号, COUNT(*) AS 报名人数, COUNT(签到时间) AS 签到人数 FROM T_HY_BM GROUP BY 会议编号'),
(61, 4, 'SELECT 会议编号, 会议名称, 日期 FROM T_HY_Meeting WHERE 类型=''小程序'''),
(61, 5, 'SELECT 会议编号, 会议名称, 日期 FROM T_HY_Meeting WHERE 类型=''大农户经营''');
