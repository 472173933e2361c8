-- Schema and seed of the bravolia database (MariaDB) used by bravolia.DAL and PageCommon.
-- Guid = CHAR(36), bool = TINYINT(1). Loaded by setup.sh; reloading resets the data.
DROP DATABASE IF EXISTS bravolia;
CREATE DATABASE bravolia CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;
CREATE USER IF NOT EXISTS 'bravolia'@'localhost' IDENTIFIED BY 'bravolia';
CREATE USER IF NOT EXISTS 'bravolia'@'127.0.0.1' IDENTIFIED BY 'bravolia';
GRANT ALL PRIVILEGES ON bravolia.* TO 'bravolia'@'localhost';
GRANT ALL PRIVILEGES ON bravolia.* TO 'bravolia'@'127.0.0.1';
FLUSH PRIVILEGES;
USE bravolia;

-- list header of the layui tables (AjaxBase.GetHeader, UserBackCommon.GetHeader)
CREATE TABLE SystemHeader (
  ID CHAR(36) NOT NULL PRIMARY KEY,
  TableName VARCHAR(100),
  show_field VARCHAR(100),
  show_title VARCHAR(100),
  SortNo INT,
  show_width INT,
  show_minWidth INT,
  IsHidden TINYINT(1) NOT NULL DEFAULT 0,
  show_templet VARCHAR(200),
  show_sort VARCHAR(20),
  show_fixed VARCHAR(20),
  show_align VARCHAR(20)
);

-- named SQL (SQLCode.GetCode)
CREATE TABLE SystemSQLCode (
  Code VARCHAR(100) NOT NULL PRIMARY KEY,
  SqlText TEXT
);

CREATE TABLE SystemArea (
  ID INT NOT NULL PRIMARY KEY,
  CodeName VARCHAR(100),
  ParentID INT,
  CodeEnName VARCHAR(100)
);

CREATE TABLE SystemFile (
  ID CHAR(36) NOT NULL PRIMARY KEY,
  tableID CHAR(36),
  tableName VARCHAR(100),
  CreateUserID VARCHAR(50),
  fileName VARCHAR(200),
  fileExtend VARCHAR(20),
  FolderPath VARCHAR(300),
  fileSize VARCHAR(50),
  fileRootPath VARCHAR(300),
  CreateTime DATETIME,
  ALiYunVideoId VARCHAR(100) NOT NULL DEFAULT '',
  ALiYunPalyAddress VARCHAR(300) NOT NULL DEFAULT ''
);

CREATE TABLE SystemUser (
  ID CHAR(36) NOT NULL PRIMARY KEY COMMENT '编号',
  openid VARCHAR(100) COMMENT 'openid',
  nickname VARCHAR(100) COMMENT '昵称',
  headimg VARCHAR(300) COMMENT '头像',
  LoginID VARCHAR(100) COMMENT '登录名',
  LoginPwd VARCHAR(200) COMMENT '密码',
  RoleID CHAR(36) COMMENT '角色',
  Phone VARCHAR(50) COMMENT '电话',
  address VARCHAR(200) COMMENT '地址',
  birthday VARCHAR(50) COMMENT '生日',
  userStatus TINYINT(1) NOT NULL DEFAULT 1 COMMENT '启用',
  CreateTime DATETIME COMMENT '创建时间',
  CompanyID CHAR(36) COMMENT '企业'
);

-- MenuID: permission list of the role, e.g. 12_view,12_add,13
CREATE TABLE SystemRole (
  ID CHAR(36) NOT NULL PRIMARY KEY,
  RoleName VARCHAR(100),
  MenuID TEXT,
  CreateTime DATETIME
);

CREATE TABLE SystemMenu (
  ID INT NOT NULL PRIMARY KEY,
  MenuName VARCHAR(100),
  MenuUrl VARCHAR(300),
  MenuSort INT NOT NULL DEFAULT 0,
  MenuParentID INT NOT NULL DEFAULT 0
);

CREATE TABLE SchoolWeCharSet (
  ID CHAR(36) NOT NULL PRIMARY KEY,
  appid VARCHAR(100),
  secret VARCHAR(100),
  CustomerID CHAR(36),
  followUrl VARCHAR(300),
  StartTime DATETIME,
  EndTime DATETIME,
  PushTemplate1 VARCHAR(100), PushTemplate2 VARCHAR(100), PushTemplate3 VARCHAR(100),
  PushTemplate4 VARCHAR(100), PushTemplate5 VARCHAR(100), PushTemplate6 VARCHAR(100),
  PushTemplate7 VARCHAR(100), PushTemplate8 VARCHAR(100), PushTemplate9 VARCHAR(100),
  PushTemplate10 VARCHAR(100), PushTemplate11 VARCHAR(100), PushTemplate12 VARCHAR(100),
  PushTemplate13 VARCHAR(100), PushTemplate14 VARCHAR(100), PushTemplate15 VARCHAR(100)
);

CREATE TABLE SystemCategory (
  ID CHAR(36) NOT NULL PRIMARY KEY,
  CategoryName VARCHAR(100),
  CategoryParentID CHAR(36),
  CategoryGradeLevel INT NOT NULL DEFAULT 0,
  CategoryTableName VARCHAR(100),
  CategoryTypeID INT NOT NULL DEFAULT 0,
  SortNo INT DEFAULT 0,
  CreateTime DATETIME
);

CREATE TABLE Customer (
  ID CHAR(36) NOT NULL PRIMARY KEY COMMENT '编号',
  C_TypeID CHAR(36) COMMENT '类型',
  C_Photo VARCHAR(300) COMMENT '照片',
  C_SchoolName VARCHAR(200) COMMENT '学校名称',
  C_Tel VARCHAR(50) COMMENT '电话',
  C_UserID CHAR(36) COMMENT '用户',
  C_DeanName VARCHAR(100) COMMENT '园长',
  C_DeanTel VARCHAR(50) COMMENT '园长电话',
  C_DeanPhone VARCHAR(50) COMMENT '园长手机',
  C_DeanQQ VARCHAR(50) COMMENT '园长QQ',
  C_ContactsName VARCHAR(100) COMMENT '联系人',
  C_ContactsPhone VARCHAR(50) COMMENT '联系人手机',
  C_ContactQQ VARCHAR(50) COMMENT '联系人QQ',
  C_ContactPost VARCHAR(100) COMMENT '联系人职务',
  C_RegisterNum INT COMMENT '注册数',
  C_LoginNum INT COMMENT '登录数',
  C_ProvinceID INT COMMENT '省',
  C_CityID INT COMMENT '市',
  C_AreaID INT COMMENT '区',
  C_Address VARCHAR(300) COMMENT '地址',
  C_Email VARCHAR(100) COMMENT '邮箱',
  C_Describe TEXT COMMENT '描述',
  CreateTime DATETIME COMMENT '创建时间',
  C_CreateUserID CHAR(36) COMMENT '创建人',
  C_UpdateTime DATETIME COMMENT '更新时间',
  C_Status INT COMMENT '状态',
  IsDelete TINYINT(1) NOT NULL DEFAULT 0 COMMENT '删除',
  C_WeChat VARCHAR(100) COMMENT '公众号',
  C_TeachUserID CHAR(36) COMMENT '教师',
  C_TeachTypeID CHAR(36) COMMENT '教学类型',
  C_WeChat_Garden VARCHAR(100) COMMENT '园所公众号',
  BeUsedTime DATETIME COMMENT '启用时间',
  latitude VARCHAR(50) COMMENT '纬度',
  longitude VARCHAR(50) COMMENT '经度'
);

-- seed ------------------------------------------------------------------------------------------
INSERT INTO SystemSQLCode(Code, SqlText) VALUES
 ('V_Customer', 'select ID, C_SchoolName, C_Tel, C_Address, CreateTime from Customer'),
 ('C_Arealist', 'select ID as value, CodeName as text from SystemArea where ParentID=@parentid'),
 ('C_Category', 'select ID as "value", CategoryName as "text" from SystemCategory where CategoryParentID=''@parentId'' order by SortNo'),
 ('C_School', 'select ID as "value", C_SchoolName as "text" from Customer where ID=''@SchoolID''');

INSERT INTO SystemArea(ID, CodeName, ParentID, CodeEnName) VALUES
 (1, '中国', 0, 'China'), (2, '北京', 1, 'Beijing'), (3, '上海', 1, 'Shanghai'), (4, '朝阳区', 2, 'Chaoyang');

INSERT INTO SystemCategory(ID, CategoryName, CategoryParentID, SortNo, CreateTime) VALUES
 ('c0000000-0000-0000-0000-000000000001', '新闻', '00000000-0000-0000-0000-000000000000', 1, now()),
 ('c0000000-0000-0000-0000-000000000002', '通知', '00000000-0000-0000-0000-000000000000', 2, now()),
 ('c0000000-0000-0000-0000-000000000003', '校园新闻', 'c0000000-0000-0000-0000-000000000001', 1, now());

INSERT INTO SystemRole(ID, RoleName, MenuID, CreateTime) VALUES
 ('67A07E6C-3F73-4E05-9FA4-6396368C383F', '超级管理员', '12_view,12_edit,12_add,12_del,13,14', now()),
 ('b0000000-0000-0000-0000-000000000002', '编辑', '12_view,12_add,13', now()),
 ('b0000000-0000-0000-0000-000000000003', '访客', '', now());

INSERT INTO SystemMenu(ID, MenuName, MenuUrl, MenuSort, MenuParentID) VALUES
 (12, '客户管理', '/admin/list.aspx?menuid=12', 1, 0),
 (13, '导出', '', 1, 12),
 (14, '审核', '', 2, 12);

INSERT INTO Customer(ID, C_SchoolName, C_Tel, C_Address, CreateTime, IsDelete) VALUES
 ('a0000000-0000-0000-0000-000000000001', '阳光幼儿园', '010-1234567', '北京朝阳', now(), 0),
 ('a0000000-0000-0000-0000-000000000002', '星星小学', '021-7654321', '上海浦东', now(), 0);

INSERT INTO SchoolWeCharSet(ID, appid, secret, CustomerID, followUrl, StartTime, EndTime) VALUES
 ('d0000000-0000-0000-0000-000000000001', 'wx0000000000000001', 'secret0001', 'a0000000-0000-0000-0000-000000000001', '', now(), now() + INTERVAL 1 YEAR),
 ('d0000000-0000-0000-0000-000000000002', '', '', 'a0000000-0000-0000-0000-000000000002', '', now(), now()),
 ('d0000000-0000-0000-0000-000000000003', 'wx0000000000000003', 'secret0003', 'a0000000-0000-0000-0000-000000000003', '', now(), now() + INTERVAL 1 YEAR);

-- LoginPwd = DESEncrypt.Encrypt of admin888 / editor888 / guest888 / guest888
INSERT INTO SystemUser(ID, nickname, LoginID, LoginPwd, RoleID, userStatus, CreateTime, CompanyID) VALUES
 ('492f9cb4-4f61-4cbf-8a60-0c5511a213e2', '管理员', 'admin', '9F63A0E8C6A381ED8459F053E7DBF055', '67A07E6C-3F73-4E05-9FA4-6396368C383F', 1, now(), 'a0000000-0000-0000-0000-000000000001'),
 ('e0000000-0000-0000-0000-000000000002', '编辑', 'editor', 'DFEFBB7B8F1BAB83476B32F413D65E43', 'b0000000-0000-0000-0000-000000000002', 1, now(), 'a0000000-0000-0000-0000-000000000001'),
 ('e0000000-0000-0000-0000-000000000003', '访客', 'guest', 'D1BE21F58BBB400E5645DD831E51A5D3', 'b0000000-0000-0000-0000-000000000003', 1, now(), 'a0000000-0000-0000-0000-000000000002'),
 ('e0000000-0000-0000-0000-000000000004', '停用', 'stopped', 'D1BE21F58BBB400E5645DD831E51A5D3', 'b0000000-0000-0000-0000-000000000003', 0, now(), 'a0000000-0000-0000-0000-000000000002');
