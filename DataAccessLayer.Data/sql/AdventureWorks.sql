-- The columns of AdventureWorks that DataAccessLayer reads, and a few rows.
CREATE SCHEMA Sales
GO
CREATE SCHEMA Production
GO
CREATE TABLE [Sales].[SalesOrderHeader] ([SalesOrderID] INT PRIMARY KEY, [DueDate] DATETIME);
CREATE TABLE [Sales].[SalesOrderDetail] ([SalesOrderID] INT, [ProductID] INT, [LineTotal] FLOAT);
CREATE TABLE [Production].[ProductCategory] ([ProductCategoryID] INT PRIMARY KEY, [Name] NVARCHAR(50));
CREATE TABLE [Production].[ProductSubcategory] ([ProductSubcategoryID] INT PRIMARY KEY, [ProductCategoryID] INT);
CREATE TABLE [Production].[Product] ([ProductID] INT PRIMARY KEY, [Name] NVARCHAR(50), [ProductSubcategoryID] INT NULL);
CREATE TABLE [Production].[TransactionHistory] ([TransactionID] INT PRIMARY KEY, [TransactionDate] DATETIME);

INSERT INTO [Production].[ProductCategory] VALUES (1, N'Bikes'), (3, N'Clothing'), (4, N'Accessories');
INSERT INTO [Production].[ProductSubcategory] VALUES (1, 1), (19, 3), (31, 4);
INSERT INTO [Production].[Product] VALUES (771, N'Mountain-100 Silver, 38', 1), (772, N'Mountain-100 Black, 42', 1),
    (712, N'AWC Logo Cap', 19), (707, N'Sport-100 Helmet, Red', 31), (1, N'Adjustable Race', NULL);
INSERT INTO [Sales].[SalesOrderHeader] VALUES (43659, '2014-08-05'), (43660, '2014-08-05'), (43661, '2012-08-12');
INSERT INTO [Sales].[SalesOrderDetail] VALUES (43659, 771, 2024.5), (43659, 772, 6074.25), (43659, 712, 86.5), (43659, 1, 50),
    (43660, 771, 2024.5), (43660, 707, 20.25), (43661, 772, 1000);
INSERT INTO [Production].[TransactionHistory] VALUES (100000, '2013-07-31'), (100001, '2013-08-01'), (100002, '2014-03-02');
