-- 网站数据库：表结构与初始数据（SQLite）。启动脚本在 evleren.db 不存在时用它建库。
-- 是/否字段声明为 BIT，读出为 bool；时间字段为文本，存 DateTime.Now.ToString() 的结果。
CREATE TABLE Kr_Site (ID INTEGER PRIMARY KEY, viewFlag BIT NOT NULL DEFAULT 0, SiteName TEXT, CompanyName TEXT, Domainname TEXT, SiteDir TEXT, Keywords TEXT, Descriptions TEXT, Copyright TEXT, Tips TEXT, qq1 TEXT, msn1 TEXT, tel1 TEXT, email1 TEXT);
CREATE TABLE Kr_PagesSort (SortID INTEGER PRIMARY KEY, ParentID INTEGER DEFAULT 0, PageName TEXT, PageTitle TEXT, PageUrl TEXT, Content TEXT, Template INTEGER DEFAULT 0);
CREATE TABLE Kr_Menu (SortID INTEGER PRIMARY KEY, ParentID INTEGER DEFAULT 0, PageName TEXT, PageUrl TEXT, ViewFlag BIT NOT NULL DEFAULT 0, SortSeq INTEGER DEFAULT 0, ToFlag INTEGER DEFAULT 0, ModulesID INTEGER DEFAULT 0);
CREATE TABLE Kr_News (ID INTEGER PRIMARY KEY, SortID INTEGER DEFAULT 0, Title TEXT, Content TEXT, AddTime TEXT);
CREATE TABLE Kr_Tag (ID INTEGER PRIMARY KEY, TagName TEXT, TagType TEXT, GetID TEXT, GetSortID INTEGER DEFAULT 0, GetListN INTEGER DEFAULT 0, Content TEXT);
CREATE TABLE SK_About (ID INTEGER PRIMARY KEY, Title TEXT, Content TEXT);
CREATE TABLE Kr_Template (ID INTEGER PRIMARY KEY, TemplateName TEXT);
CREATE TABLE Kr_ProductSort (SortID INTEGER PRIMARY KEY, ParentID INTEGER DEFAULT 0, SortName TEXT, SortSeq INTEGER DEFAULT 0, Content TEXT, PLDisplay INTEGER DEFAULT 0, PLDisplayCS TEXT);
CREATE TABLE Kr_Product (ID INTEGER PRIMARY KEY, SortID INTEGER DEFAULT 0, ProductName TEXT, viewFlag BIT NOT NULL DEFAULT 0, Commend BIT NOT NULL DEFAULT 0, SmallPic TEXT, BigPic TEXT, t1 TEXT, t2 TEXT, Sequence INTEGER DEFAULT 0, Abstract TEXT, Content TEXT, CS1 TEXT, CS2 TEXT, CS3 TEXT, AddTime TEXT);
CREATE TABLE Kr_Role (ID INTEGER PRIMARY KEY, Role TEXT, Mark TEXT);
CREATE TABLE Kr_Admin (ID INTEGER PRIMARY KEY, AdminName TEXT, Password TEXT, Role TEXT, Competence TEXT, LastLoginTime TEXT, LastLoginIP TEXT);

INSERT INTO Kr_Site VALUES (1, 1, '示例企业网站', '示例企业网站', '127.0.0.1', '/Template/web001', '示例,企业,产品', '示例企业的网站', '版权所有 示例企业', '网站维护中，请稍后访问。', '10000', 'info@example.com', '010-12345678', 'info@example.com');

INSERT INTO Kr_Template VALUES (1, 'Site_index.Master');
INSERT INTO Kr_Template VALUES (2, 'Site.Master');

INSERT INTO Kr_PagesSort VALUES (16, 0, '首页', '', 'index.aspx', '<p>{about}</p>{newslist}<p>公司：{company}</p>', 1);
INSERT INTO Kr_PagesSort VALUES (17, 0, '新闻中心', '', 'News/index.aspx', '', 2);
INSERT INTO Kr_PagesSort VALUES (18, 17, '公司新闻', '', 'News/index.aspx?SortID=1', '', 2);

INSERT INTO Kr_Menu VALUES (2, 0, '主菜单', '', 1, 0, 0, 0);
INSERT INTO Kr_Menu VALUES (3, 2, '网站首页', 'index.aspx', 1, 1, 0, 0);
INSERT INTO Kr_Menu VALUES (4, 2, '新闻中心', 'News/index.aspx', 1, 2, 0, 0);
INSERT INTO Kr_Menu VALUES (5, 2, '产品中心', 'product', 1, 3, 1, 0);
INSERT INTO Kr_Menu VALUES (6, 4, '公司新闻', 'News/index.aspx?SortID=1', 1, 1, 0, 0);
INSERT INTO Kr_Menu VALUES (7, 4, '行业新闻', 'News/index.aspx?SortID=2', 1, 2, 0, 0);
INSERT INTO Kr_Menu VALUES (8, 2, '隐藏菜单', 'hidden.aspx', 0, 4, 0, 0);

INSERT INTO Kr_News VALUES (1, 1, '公司新闻一', '内容一', '2026-01-01 09:00:00');
INSERT INTO Kr_News VALUES (2, 1, '公司新闻二', '内容二', '2026-01-02 09:00:00');
INSERT INTO Kr_News VALUES (3, 1, '公司新闻三', '内容三', '2026-01-03 09:00:00');
INSERT INTO Kr_News VALUES (4, 1, '公司新闻四', '内容四', '2026-01-04 09:00:00');
INSERT INTO Kr_News VALUES (5, 1, '公司新闻五', '内容五', '2026-01-05 09:00:00');
INSERT INTO Kr_News VALUES (6, 1, '公司新闻六', '内容六', '2026-01-06 09:00:00');
INSERT INTO Kr_News VALUES (7, 1, '公司新闻七', '内容七', '2026-01-07 09:00:00');
INSERT INTO Kr_News VALUES (8, 2, '行业新闻一', '内容八', '2026-01-08 09:00:00');

INSERT INTO SK_About VALUES (1, '关于我们', '示例企业成立于2000年。');
INSERT INTO Kr_Tag VALUES (1, '{about}', 'info', '1', 0, 0, '');
INSERT INTO Kr_Tag VALUES (2, '{newslist}', 'news', '', 1, 3, '');
INSERT INTO Kr_Tag VALUES (3, '{company}', 'Value', '', 0, 0, 'CompanyName');

INSERT INTO Kr_ProductSort VALUES (1, 0, '单图产品', 1, '<p>每行一个图片</p>', 1, '1');
INSERT INTO Kr_ProductSort VALUES (2, 0, '三图产品', 2, '<p>每行三个图片</p>', 1, '3');
INSERT INTO Kr_ProductSort VALUES (3, 0, '四图产品', 3, '<p>每行四个图片</p>', 1, '4');
INSERT INTO Kr_ProductSort VALUES (4, 0, '单列图文', 4, '<p>每行一个图文</p>', 2, '1');
INSERT INTO Kr_ProductSort VALUES (5, 0, '双列图文', 5, '<p>每行两个图文</p>', 2, '2');
INSERT INTO Kr_ProductSort VALUES (6, 0, '表格产品', 6, '<p>表格列表</p>', 3, '');
INSERT INTO Kr_ProductSort VALUES (7, 2, '三图子类', 1, '<p>子分类</p>', 1, '3');

INSERT INTO Kr_Product VALUES (1, 1, '单图一', 1, 0, 'images/p1.jpg', 'images/p1.jpg', '', '', 1, '单图一简介', '<p>单图一详情</p>', '', '', '', '2026-01-01 09:00:00');
INSERT INTO Kr_Product VALUES (2, 2, '三图一', 1, 0, 'images/p1.jpg', 'images/p1.jpg', '', '', 1, '三图一简介', '<p>三图一详情</p>', '', '', '', '2026-01-01 09:00:00');
INSERT INTO Kr_Product VALUES (3, 2, '三图二', 1, 0, 'images/p1.jpg', 'images/p1.jpg', '', '', 2, '三图二简介', '<p>三图二详情</p>', '', '', '', '2026-01-01 09:00:00');
INSERT INTO Kr_Product VALUES (4, 2, '三图三', 1, 1, 'images/p1.jpg', 'images/p1.jpg', '', '', 3, '三图三简介', '<p>三图三详情</p>', '', '', '', '2026-01-01 09:00:00');
INSERT INTO Kr_Product VALUES (5, 3, '四图一', 1, 0, 'images/p1.jpg', 'images/p1.jpg', '', '', 1, '四图一简介', '<p>四图一详情</p>', '', '', '', '2026-01-01 09:00:00');
INSERT INTO Kr_Product VALUES (6, 3, '四图二', 1, 0, 'images/p1.jpg', 'images/p1.jpg', '', '', 2, '四图二简介', '<p>四图二详情</p>', '', '', '', '2026-01-01 09:00:00');
INSERT INTO Kr_Product VALUES (7, 3, '四图三', 1, 0, 'images/p1.jpg', 'images/p1.jpg', '', '', 3, '四图三简介', '<p>四图三详情</p>', '', '', '', '2026-01-01 09:00:00');
INSERT INTO Kr_Product VALUES (8, 3, '四图四', 1, 0, 'images/p1.jpg', 'images/p1.jpg', '', '', 4, '四图四简介', '<p>四图四详情</p>', '', '', '', '2026-01-01 09:00:00');
INSERT INTO Kr_Product VALUES (9, 4, '单列图文一', 1, 0, 'images/p1.jpg', 'images/p1.jpg', '', '', 1, '单列图文一简介', '<p>单列图文一详情</p>', '', '', '', '2026-01-01 09:00:00');
INSERT INTO Kr_Product VALUES (10, 5, '双列图文一', 1, 0, 'images/p1.jpg', 'images/p1.jpg', '', '', 1, '双列图文一简介', '<p>双列图文一详情</p>', '', '', '', '2026-01-01 09:00:00');
INSERT INTO Kr_Product VALUES (11, 5, '双列图文二', 1, 0, 'images/p1.jpg', 'images/p1.jpg', '', '', 2, '双列图文二简介', '<p>双列图文二详情</p>', '', '', '', '2026-01-01 09:00:00');
INSERT INTO Kr_Product VALUES (12, 6, '表格一', 1, 0, 'images/p1.jpg', 'images/p1.jpg', '', '', 1, '表格一简介', '<p>表格一详情</p>', '规格A', '颜色红', '产地北京', '2026-01-01 09:00:00');
INSERT INTO Kr_Product VALUES (13, 7, '子类一', 1, 0, 'images/p1.jpg', 'images/p1.jpg', '', '', 1, '子类一简介', '<p>子类一详情</p>', '', '', '', '2026-01-01 09:00:00');

INSERT INTO Kr_Role VALUES (1, 'systems', 'SK_Systems');
INSERT INTO Kr_Role VALUES (2, 'admins', 'SK_Admins');
INSERT INTO Kr_Role VALUES (3, 'edits', 'SK_Edits');
-- 管理员 admin，密码 admin123（按 Admin_Login.MD5 存储）
INSERT INTO Kr_Admin VALUES (1, 'admin', '7bbd73250516f069', 'systems', 'Product|News|Site', '', '');
