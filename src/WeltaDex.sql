-- Schema of the WeltaDex database: one table per entity set of WeltaDexEntities, the view
-- materialQuery read by FormMaterialQuery, and a first operator with every menu right.
-- The server runs with lower_case_table_names=1, since the program names tables in mixed case.
CREATE DATABASE IF NOT EXISTS `WeltaDex` CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;
USE `WeltaDex`;

CREATE TABLE `customer` (
  `id` BIGINT NOT NULL AUTO_INCREMENT,
  `customerNumber` VARCHAR(255),
  `customerName` VARCHAR(255),
  PRIMARY KEY (`id`)
);

CREATE TABLE `delivery` (
  `id` BIGINT NOT NULL AUTO_INCREMENT,
  `customerName` VARCHAR(255),
  `deliveryNumber` VARCHAR(255),
  `deliveryDate` DATETIME,
  `color` VARCHAR(255),
  `orderNumber` VARCHAR(255),
  `purchase` VARCHAR(255),
  `claimCompany` VARCHAR(255),
  `claimFactory` VARCHAR(255),
  `providerCompany` VARCHAR(255),
  `nameForCustoms` VARCHAR(255),
  `numberForCustoms` VARCHAR(255),
  `product` VARCHAR(255),
  `workingNumber` VARCHAR(255),
  `dosageForOrder` FLOAT,
  `deliveryState` INT,
  `orderDate` DATETIME,
  `orderGUID` VARCHAR(255),
  `printNumbers` INT,
  PRIMARY KEY (`id`)
);

CREATE TABLE `importList` (
  `id` BIGINT NOT NULL AUTO_INCREMENT,
  `importDate` DATETIME,
  `userNumber` VARCHAR(255),
  `layoutNumber` VARCHAR(255),
  `customerName` VARCHAR(255),
  `orderType` INT,
  `orderDate` DATETIME,
  `orderGUID` VARCHAR(255),
  `sourModelNumber` VARCHAR(255),
  `stateflag` INT,
  `materialName` VARCHAR(255),
  `totalMoney` FLOAT,
  `totalNumbers` FLOAT,
  `purchase` VARCHAR(255),
  PRIMARY KEY (`id`)
);

CREATE TABLE `model` (
  `id` BIGINT NOT NULL AUTO_INCREMENT,
  `modelNumber` VARCHAR(255),
  `product` VARCHAR(255),
  `brand` VARCHAR(255),
  `confirmDate` DATETIME,
  `unit` VARCHAR(255),
  `dosageForUnit` INT,
  `rawMaterial` VARCHAR(255),
  `memory` VARCHAR(255),
  `modelAlias` VARCHAR(255),
  `version` INT,
  `customerName` VARCHAR(255),
  `hardNumber` VARCHAR(255),
  PRIMARY KEY (`id`)
);

CREATE TABLE `modelSize` (
  `id` BIGINT NOT NULL AUTO_INCREMENT,
  `modelNumber` VARCHAR(255),
  `style` VARCHAR(255),
  `size` VARCHAR(255),
  `priceWeight` FLOAT,
  `orderGUID` VARCHAR(255),
  PRIMARY KEY (`id`)
);

CREATE TABLE `orderList` (
  `id` BIGINT NOT NULL AUTO_INCREMENT,
  `product` VARCHAR(255),
  `purchase` VARCHAR(255),
  `orderNumber` VARCHAR(255),
  `materialName` VARCHAR(255),
  `totalNumbers` FLOAT,
  `orderUnit` VARCHAR(255),
  `modelNumber` VARCHAR(255),
  `recvOrderDate` DATETIME,
  `recvOrderUserNumber` VARCHAR(255),
  `customereName` VARCHAR(255),
  `orderState` INT,
  `orderType` INT,
  `color` VARCHAR(255),
  `orderDate` DATETIME,
  `orderGUID` VARCHAR(255),
  `paintflags` INT,
  PRIMARY KEY (`id`)
);

CREATE TABLE `orderSizeList` (
  `id` BIGINT NOT NULL AUTO_INCREMENT,
  `orderNumber` VARCHAR(255),
  `style` VARCHAR(255),
  `size` VARCHAR(255),
  `leftFootNumbers` INT,
  `rightFootNumbers` INT,
  `dosageForThisSize` FLOAT,
  `orderState` INT,
  `orderStyle` INT,
  `orderDate` DATETIME,
  `orderGUID` VARCHAR(255),
  PRIMARY KEY (`id`)
);

CREATE TABLE `productionOrder` (
  `id` BIGINT NOT NULL AUTO_INCREMENT,
  `manufactureNumber` VARCHAR(255),
  `orderNumber` VARCHAR(255),
  `purchase` VARCHAR(255),
  `product` VARCHAR(255),
  `color` VARCHAR(255),
  `customerName` VARCHAR(255),
  `modelNumber` VARCHAR(255),
  `orderType` INT,
  `orderDate` DATETIME,
  `recvOrderDate` DATETIME,
  `orderGUID` VARCHAR(255),
  `memory` VARCHAR(255),
  `deliveryDate` DATETIME,
  `workingMethod` VARCHAR(255),
  `workingNumber` VARCHAR(255),
  `productionOrderState` INT,
  `printNumbers` INT,
  `printDate` DATETIME,
  `printUserName` VARCHAR(255),
  PRIMARY KEY (`id`)
);

CREATE TABLE `sourceData` (
  `id` BIGINT NOT NULL AUTO_INCREMENT,
  `product` VARCHAR(255),
  `brand` VARCHAR(255),
  `model` VARCHAR(255),
  `beddie` VARCHAR(255),
  `purchase` VARCHAR(255),
  `demandFactory` VARCHAR(255),
  `orderDate` DATETIME,
  `demandDate` DATETIME,
  `layoutNumber` VARCHAR(255),
  `ffactory` VARCHAR(255),
  `orderType` VARCHAR(255),
  `paymentType` VARCHAR(255),
  `totalMoney` FLOAT,
  `currencyType` VARCHAR(255),
  `materialNumber` VARCHAR(255),
  `materialName` VARCHAR(255),
  `memory` VARCHAR(255),
  `totalNumbers` FLOAT,
  `ordereUnit` VARCHAR(255),
  `unitPrice` FLOAT,
  `size` VARCHAR(255),
  `leftFootNumbers` INT,
  `rightFootNumbers` INT,
  `supplier` VARCHAR(255),
  `supplierMemory` VARCHAR(255),
  `firstDeliveryDate` DATETIME,
  `billing` VARCHAR(255),
  `billingMemory` VARCHAR(255),
  `stateflag` INT,
  `orderGUID` VARCHAR(255),
  PRIMARY KEY (`id`)
);

CREATE TABLE `user` (
  `id` BIGINT NOT NULL AUTO_INCREMENT,
  `userNumber` VARCHAR(255),
  `userName` VARCHAR(255),
  `pwd` VARCHAR(255),
  PRIMARY KEY (`id`)
);

CREATE TABLE `abnormalModel` (
  `id` BIGINT NOT NULL AUTO_INCREMENT,
  `sourDataModelNumber` VARCHAR(255),
  `sourDataModelStyle` VARCHAR(255),
  `sourDataModelSize` VARCHAR(255),
  `okModelNumber` VARCHAR(255),
  `okModelStyle` VARCHAR(255),
  `okModelSize` VARCHAR(255),
  PRIMARY KEY (`id`)
);

CREATE TABLE `authority` (
  `id` BIGINT NOT NULL AUTO_INCREMENT,
  `userName` VARCHAR(255),
  `menu` VARCHAR(255),
  PRIMARY KEY (`id`)
);

CREATE TABLE `multiplelModel` (
  `id` BIGINT NOT NULL AUTO_INCREMENT,
  `initmodelNumber` VARCHAR(255),
  `keyWordStr` VARCHAR(255),
  `modelNumber` VARCHAR(255),
  PRIMARY KEY (`id`)
);
-- One row per order that has a production notice; dosage is the sum of its size lines.
CREATE VIEW `materialQuery` AS
SELECT o.`orderNumber`, o.`purchase`, o.`product`, o.`color`, o.`orderType`,
       o.`totalNumbers` + 0e0 AS `totalNumbers`,
       (SELECT SUM(s.`dosageForThisSize`) FROM `orderSizeList` s WHERE s.`orderGUID` = o.`orderGUID`) AS `dosage`,
       o.`materialName`, o.`modelNumber` AS `modelnumber`, o.`orderDate`, p.`printDate`, p.`printUserName`, o.`orderGUID`
FROM `orderList` o JOIN `productionOrder` p ON p.`orderGUID` = o.`orderGUID`;

-- The first operator (name admin, password admin) and a right for every menu entry text.
INSERT INTO `user` (`userNumber`, `userName`, `pwd`) VALUES ('001', 'admin', 'admin');
INSERT INTO `authority` (`userName`, `menu`) VALUES
('admin', '訂單業務(&O)'), ('admin', '導入訂單'), ('admin', '自動轉換'), ('admin', '全自動處理'),
('admin', '異常處理'), ('admin', '手動新增'), ('admin', '查詢訂單'), ('admin', '修改訂單'),
('admin', '刪除訂單'), ('admin', '綜合處理'), ('admin', '制造通知單(&P)'), ('admin', '自動生成'),
('admin', '打印通知單'), ('admin', '原料匯總'), ('admin', '出貨單(&D)'), ('admin', '打印出貨單'),
('admin', '模具資料(&M)'), ('admin', '新模具'), ('admin', '查詢'), ('admin', '修改'),
('admin', '重复模具指定'), ('admin', '其它(&A)'), ('admin', '操作員資料'), ('admin', '客戶資料'),
('admin', '權限管理'), ('admin', '密碼修改'), ('admin', '關于');
